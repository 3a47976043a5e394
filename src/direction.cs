/// <summary>
/// Four directions numbered 0 to 3, separate from the AnimationOrTween Direction enum.
/// </summary>
public enum direction
{
	rightToLeft,
	leftToRight,
	downToUp,
	upToDown
}
