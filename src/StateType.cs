/// <summary>
/// Four states numbered 1 to 4 from bad to Greate, so zero names none.
/// </summary>
public enum StateType
{
	bad = 1,
	normal,
	good,
	Greate
}
