using LianMap;

/// <summary>
/// The state of a piece of garbage (Down once it lies on the floor).
/// </summary>
public class GarbageInfo
{
    public Garbage garbage;
    public LianMapObjState currentState { get; private set; }

    public void UpdateState(LianMapObjState state)
    {
        currentState = state;
    }
}
