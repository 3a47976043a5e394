/*
 * Holds the friends list keyed by string id; RefrashFriendInfo replaces it whole and ClearFBfriend
 * empties it.
 */
using System.Collections.Generic;

/// <summary>
/// Keeps the social friends list that the friend panel shows.
/// </summary>
public class FriendPanelManager
{
    private static FriendPanelManager instance;

    private Dictionary<string, SocialFriendInfo> fbFriends = new Dictionary<string, SocialFriendInfo>();

    public static FriendPanelManager GetInstance()
    {
        if (instance == null)
        {
            instance = new FriendPanelManager();
        }
        return instance;
    }

    public void ClearFBfriend()
    {
        fbFriends.Clear();
    }

    public void RefrashFriendInfo(Dictionary<string, SocialFriendInfo> friends)
    {
        // Copies the entries, so later changes to the caller's dictionary don't show here;
        // GetFBFriends, though, returns the stored dictionary itself.
        fbFriends = new Dictionary<string, SocialFriendInfo>(friends);
    }

    public Dictionary<string, SocialFriendInfo> GetFBFriends()
    {
        return fbFriends;
    }
}
