/*
 * Node contract exposing decorator kind, state and parent, plus StartRun, which defaults to no
 * restart.
 */
namespace BehaviorTree
{
	public interface TreeNodeInterface
	{
		DecoratorType decoratorType { get; set; }

		NodeState state { get; set; }

		TreeNode parent { get; set; }

		void StartRun(bool isRestart = false);
	}
}
