namespace LianMap
{
	/// <summary>
	/// The reaper a patient may have (LianMapPatient.myDeath): a creature of type Death.
	/// </summary>
	public class Death : LianMapCreature
	{
	}
}
