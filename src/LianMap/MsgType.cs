namespace LianMap
{
	/// <summary>
	/// Map events (sent by name). Need_WC and Need_Water have the names of the global MsgType's
	/// members, which the patients in this namespace reach through this enum.
	/// </summary>
	public enum MsgType
	{
		show_point_out,
		Need_WC,
		Need_Water
	}
}
