/// <summary>
/// Values 1, 2 and 4 are separate bits, so OR-ing them, for example Examiner with Thief giving 3,
/// stays distinguishable.
/// </summary>
public enum SpecialGuest
{
	Examiner = 1,
	Thief = 2,
	UFO = 4
}
