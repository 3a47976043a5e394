using LianMap;

namespace BehaviorTree
{
	/// <summary>
	/// Hands a message to the target's tree: at once when now is set, else on the tree's next tick.
	/// </summary>
	public class BehaviorMessageCenter
	{
		public static readonly BehaviorMessageCenter instance = new BehaviorMessageCenter();

		public void SendMessage(LianMapCreature target, BehaviorMessageData data, bool now)
		{
			if (target.mainAI != null)
			{
				target.mainAI.Receive(data, now);
			}
		}
	}
}
