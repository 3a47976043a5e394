namespace BehaviorTree
{
	/// <summary>
	/// Narcolepsy's tree: a patient's tree of its own kind, paused while the patient sleeps.
	/// </summary>
	public class NarcolepsyOperation : NomalPatient
	{
	}
}
