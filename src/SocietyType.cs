/// <summary>
/// Three society kinds numbered 1 to 3, so zero, the default, names none.
/// </summary>
public enum SocietyType
{
	Open = 1,
	NeedAuditing,
	Self
}
