/*
 * Ten decorator kinds numbered 0 to 9, where None is zero and so the default for an unset field.
 */
namespace BehaviorTree
{
	public enum DecoratorType
	{
		None,
		Inverter,
		Succeeder,
		Failure,
		RepeaterInfinite,
		RepeatUnitlSuccess,
		RepeatUnitlFail,
		RepeaterDefinite,
		RepeaterDefiniteUnitlSuccess,
		RepeaterDefiniteUnitlFail
	}
}
