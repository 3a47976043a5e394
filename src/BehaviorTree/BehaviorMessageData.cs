using System;

namespace BehaviorTree
{
	/// <summary>
	/// A message for a tree. CURE_END carries: cure process, coins, charm, gene seed, clerk energy.
	/// </summary>
	public class BehaviorMessageData
	{
		public BehaviorMsgType type;
		public object[] args;

		public BehaviorMessageData(BehaviorMsgType type, params object[] args)
		{
			this.type = type;
			this.args = args;
		}

		public int GetInt(int index)
		{
			return Convert.ToInt32(args[index]);
		}
	}
}
