/// <summary>
/// Visits to another player's hospital. While visiting, the map and the research building show
/// the visited player's state, and TechnologyManager.mVisitInfo holds their research.
/// </summary>
public class FriendManager
{
    public static FriendManager instance = new FriendManager();

    private string visitUid;

    public bool IsVisiting()
    {
        return visitUid != null;
    }

    /// <summary>
    /// Loads the player's hospital; the visit starts when the reply arrives.
    /// </summary>
    public void Visit(string uid, SystemDelegate.VoidDelegate onVisit = null)
    {
        SocketNetCommand command = new SocketNetCommand(NetProtocol.ON_RANKING_PALYER, delegate(JsonValue json)
        {
            visitUid = uid;
            TechnologyManager.GetInstance().mVisitInfo = new PlayerTechInfo(json.Get("user").Get("techInfo"));
            if (onVisit != null)
            {
                onVisit();
            }
        }, null);
        command.AddField("uid", uid);
        SocketDelayManager.Instance.SendDelay(command);
    }

    public void EndVisit()
    {
        visitUid = null;
        TechnologyManager.GetInstance().mVisitInfo = null;
    }
}
