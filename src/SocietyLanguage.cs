/// <summary>
/// Language codes ZH, EN and TW numbered 1 to 3, so zero names none.
/// </summary>
public enum SocietyLanguage
{
	ZH = 1,
	EN,
	TW
}
