namespace LianMap
{
	/// <summary>
	/// Litter or a mess on the floor of a cell.
	/// </summary>
	public class Garbage : LianMapObj
	{
		public GarbageInfo data;
	}
}
