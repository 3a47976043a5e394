/// <summary>
/// Six grades from Grey at 0 through D, C, B and A to S at 5.
/// </summary>
public enum Quality
{
	Grey,
	D,
	C,
	B,
	A,
	S
}
