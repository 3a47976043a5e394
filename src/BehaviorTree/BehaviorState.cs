/*
 * Four states numbered 0 to 3, with Standing as the zero default value.
 */
namespace BehaviorTree
{
	public enum BehaviorState
	{
		Standing,
		Running,
		Success,
		Failed
	}
}
