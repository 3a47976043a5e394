/// <summary>
/// Two share kinds starting at 1, so zero, the default, matches neither member.
/// </summary>
public enum ShareType
{
	Emergency = 1,
	Chanllenge
}
