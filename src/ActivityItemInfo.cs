/// <summary>
/// A running activity of the player: its event id and its end (server seconds).
/// </summary>
public class ActivityItemInfo
{
    public int eventId;
    public long endTime;

    public ActivityItemInfo(int eventId, long endTime)
    {
        this.eventId = eventId;
        this.endTime = endTime;
    }
}
