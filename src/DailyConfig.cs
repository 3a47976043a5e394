/// <summary>
/// A daily task's configuration row. DailyManager only declares a table of them; the task data
/// itself comes with the player's profile.
/// </summary>
public class DailyConfig
{
    public int id;
}
