using UnityEngine;

/// <summary>
/// Receives the native SDK's answers (SendMessage to the object named MobileSDKCallback) and passes
/// them to SocialManager.
/// </summary>
public class MobileSDKCallback : MonoBehaviour
{
    public const string OBJECT_NAME = "MobileSDKCallback";

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void OnLogin(string json)
    {
        SocialManager.GetInstance().LoginSuccess(JsonUtility.Parse(json));
    }

    public void OnFriends(string json)
    {
        SocialManager.GetInstance().SetFriendList(JsonUtility.Parse(json));
    }
}
