/// <summary>
/// Seven science kinds numbered 1 to 7, so a zero value matches no member.
/// </summary>
public enum ScienceType
{
	pharmacy = 1,
	inject,
	facelift,
	electric,
	operate,
	witchcraft,
	acupuncture
}
