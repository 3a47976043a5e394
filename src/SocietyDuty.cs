/// <summary>
/// Ranks with lord at 1, vice_lord at 2 and member at 3, so zero names none.
/// </summary>
public enum SocietyDuty
{
	lord = 1,
	vice_lord,
	member
}
