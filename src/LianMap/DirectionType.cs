/*
 * Nine directions numbered 0 to 8: None, four straight, then four diagonal.
 */
namespace LianMap
{
	public enum DirectionType
	{
		None,
		Up,
		Down,
		Left,
		Right,
		UpRight,
		DownRight,
		DownLeft,
		UpLeft
	}
}
