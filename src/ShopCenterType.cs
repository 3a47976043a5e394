/// <summary>
/// Three shop categories numbered 1 to 3, so a zero value names no member.
/// </summary>
public enum ShopCenterType
{
	Rune = 1,
	Skin,
	Pet
}
