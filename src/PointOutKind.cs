/*
 * Kinds numbered 1 to 11, then UFO at 13, leaving 12 unused.
 */
using enum2int;

public enum PointOutKind
{
    Densor = 1,
    Death,
    Fire,
    Diarrhea,
    Sleep,
    Thief,
    Bite,
    Thwarted,
    OpenThief,
    OpenFire,
    OpenSleep,
    UFO = 13
}
