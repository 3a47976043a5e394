namespace BehaviorTree
{
	/// <summary>
	/// A node of a behaviour tree: Running once started, Interrupt once terminated.
	/// </summary>
	public class TreeNode : TreeNodeInterface
	{
		public DecoratorType decoratorType { get; set; }

		public NodeState state { get; set; }

		public TreeNode parent { get; set; }

		public virtual void StartRun(bool isRestart = false)
		{
			state = NodeState.Running;
		}
	}
}
