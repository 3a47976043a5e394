namespace LianMap
{
	/// <summary>
	/// A place in a room where a clerk works; occupier is the clerk using it.
	/// </summary>
	public class BuildingInteractionData
	{
		public LianMapClerk occupier;
	}
}
