namespace LianMap
{
	/// <summary>
	/// A room on the map; its data comes from the building config of buildingId (set by the view).
	/// A room placed by its view has no player uid (0).
	/// </summary>
	public class LianMapBuilding : LianMapObj
	{
		public int buildingId;
		public BuildingInfo data;

		protected override void OnBehaviorAwake()
		{
			data = new BuildingInfo(0, BuildingManager.GetInstance().GetBuildingConfig(buildingId));
		}
	}
}
