/// <summary>
/// Two shop kinds numbered 1 and 2, so a zero value names neither.
/// </summary>
public enum ShopType
{
	CoinShop = 1,
	Rune
}
