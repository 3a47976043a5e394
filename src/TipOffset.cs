/// <summary>
/// Three offsets numbered 0 to 2, with Top as the zero default value.
/// </summary>
public enum TipOffset
{
	Top,
	Center,
	Bottom
}
