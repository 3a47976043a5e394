/// <summary>
/// Three wear positions numbered 1 to 3, so zero, the default, names none.
/// </summary>
public enum WearPos
{
	Neck = 1,
	Head,
	Food
}
