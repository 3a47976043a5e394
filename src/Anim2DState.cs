/// <summary>
/// The states a frame animation can be in; StandByDown (0) is the idle one.
/// </summary>
public enum Anim2DState
{
    StandByDown,
    Action,
    Hide
}
