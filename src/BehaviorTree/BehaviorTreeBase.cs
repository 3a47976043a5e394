using System.Collections.Generic;

namespace BehaviorTree
{
	/// <summary>
	/// A whole tree bound to its owner. Messages sent to it are acted on at once or on its next Tick;
	/// while it is paused (asleep) or stopped they wait, except YOU_BUILDING_UP, which wakes it.
	/// </summary>
	public abstract class BehaviorTreeBase : TreeNode, IBaseSoluble
	{
		readonly List<BehaviorMessageData> _inbox = new List<BehaviorMessageData>();
		protected bool paused;

		/// <summary>
		/// A restart resumes with the waiting messages; a fresh start drops them.
		/// </summary>
		public override void StartRun(bool isRestart = false)
		{
			if (!isRestart)
			{
				_inbox.Clear();
				paused = false;
			}
			base.StartRun(isRestart);
		}

		public void Terminate()
		{
			state = NodeState.Interrupt;
		}

		public void Receive(BehaviorMessageData msg, bool now)
		{
			if (now && CanTake(msg))
			{
				OnMessage(msg);
			}
			else
			{
				_inbox.Add(msg);
			}
		}

		public void Tick(float deltaTime)
		{
			foreach (var msg in _inbox.FindAll(CanTake))
			{
				_inbox.Remove(msg);
				OnMessage(msg);
			}
			if (state == NodeState.Running && !paused)
			{
				OnTick(deltaTime);
			}
		}

		bool CanTake(BehaviorMessageData msg)
		{
			return state == NodeState.Running && (!paused || msg.type == BehaviorMsgType.YOU_BUILDING_UP);
		}

		protected abstract void OnMessage(BehaviorMessageData msg);

		protected virtual void OnTick(float deltaTime)
		{
		}

		public abstract void ClearData();
	}
}
