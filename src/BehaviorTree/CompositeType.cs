/*
 * Four composite kinds numbered 0 to 3: sequences and selector, each plain or random.
 */
namespace BehaviorTree
{
	public enum CompositeType
	{
		Sequences,
		Selector,
		RandomSequences,
		RandomSelector
	}
}
