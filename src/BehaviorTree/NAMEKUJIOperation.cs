namespace BehaviorTree
{
	/// <summary>
	/// NAMEKUJI's tree: a patient's tree of its own kind (its mess comes from NAMEKUJIInfo).
	/// </summary>
	public class NAMEKUJIOperation : NomalPatient
	{
	}
}
