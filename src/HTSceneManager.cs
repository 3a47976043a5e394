/// <summary>
/// Scene-level flow. Logout clears the managers and loads the session's player again.
/// </summary>
public class HTSceneManager
{
    private static HTSceneManager instance;

    public static HTSceneManager GetInstance()
    {
        if (instance == null)
        {
            instance = new HTSceneManager();
        }
        return instance;
    }

    public void Logout()
    {
        DailyManager.GetInstance().Clear();
        SocialManager.GetInstance().Clear();
        SocketDelayManager.Instance.Clear();
        GameManager.GetInstance().LoadPlayer();
    }
}
