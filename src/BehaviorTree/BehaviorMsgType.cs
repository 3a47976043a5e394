/*
 * Message kinds a tree receives; only YOU_BUILDING_UP reaches a paused tree.
 */
namespace BehaviorTree
{
	public enum BehaviorMsgType
	{
		GOOD_NIGHT,
		YOU_BUILDING_UP,
		CURE_END,
		GO_HOME,
		CURE_SPEED_UP
	}
}
