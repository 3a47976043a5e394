namespace LianMap
{
	/// <summary>
	/// What kind of creature a map creature is, where it is not a plain one.
	/// </summary>
	public enum Identity
	{
		None,
		UFO
	}
}
