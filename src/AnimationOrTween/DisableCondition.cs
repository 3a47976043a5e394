/*
 * Values -1, 0 and 1 share Direction's signs for reverse, no disabling and forward.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward
	}
}
