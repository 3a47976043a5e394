/*
 * Contract for adding a creature, with success reported as a bool, and removing one.
 */
namespace LianMap
{
	public interface DoorParent
	{
		bool AddAPassanger(LianMapCreature passanger);

		void RemoveAPassanger(LianMapCreature passanger);
	}
}
