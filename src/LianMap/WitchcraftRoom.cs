namespace LianMap
{
	/// <summary>
	/// The witchcraft room, where the Witcher works at the altar or at the cloth.
	/// </summary>
	public class WitchcraftRoom : LianMapBuilding
	{
		BuildingInteractionData _altar;
		BuildingInteractionData _cloth;

		public BuildingInteractionData altarInteraction { get { return _altar ?? (_altar = new BuildingInteractionData()); } }
		public BuildingInteractionData clothInteraction { get { return _cloth ?? (_cloth = new BuildingInteractionData()); } }
	}
}
