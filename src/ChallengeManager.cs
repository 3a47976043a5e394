/// <summary>
/// Challenge mode state; isChallenging is false unless a challenge sets it.
/// </summary>
public class ChallengeManager
{
    private static ChallengeManager instance;

    public bool isChallenging;

    public static ChallengeManager GetInstance()
    {
        if (instance == null)
        {
            instance = new ChallengeManager();
        }
        return instance;
    }
}
