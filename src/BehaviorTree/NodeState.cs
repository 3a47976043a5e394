/*
 * Five node states numbered 0 to 4, with None as the zero default value.
 */
namespace BehaviorTree
{
	public enum NodeState
	{
		None,
		Success,
		Failed,
		Running,
		Interrupt
	}
}
