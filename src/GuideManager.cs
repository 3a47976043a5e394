/// <summary>
/// The tutorial: the player is guided while the current step is below the number of steps
/// (profile keys guideStep and guideSteps).
/// </summary>
public class GuideManager
{
    private static GuideManager instance;

    private int step;
    private int steps;

    public static GuideManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GuideManager();
        }
        return instance;
    }

    public void InitData(JsonValue profile)
    {
        step = profile.Get("guideStep").GetInt();
        steps = profile.Get("guideSteps").GetInt();
    }

    public bool IsGuiding()
    {
        return step < steps;
    }

    public int GetStep()
    {
        return step;
    }

    public void _NextStep()
    {
        if (IsGuiding())
        {
            step++;
        }
    }
}
