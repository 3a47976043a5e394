using UnityEngine;

/// <summary>
/// Offers the first-login reward for signing in with Facebook; once signed in it shows the reward
/// as received.
/// </summary>
public class LoginFbRewardPanelController : MonoBehaviour
{
    private const string PREFAB_PATH = "GuiPrefab/LoginFbRewardPanel";

    public GameObject loginBtn;
    public GameObject receivedObj;
    public GameObject closeBtn;

    SystemDelegate.VoidDelegate mOnLogin;

    public static LoginFbRewardPanelController Create(SystemDelegate.VoidDelegate onLogin, bool received)
    {
        GameObject go = Instantiate(Resources.Load(PREFAB_PATH)) as GameObject;
        NGUIUtility.SetParent(go, UIManager.GetInstance().GetUIAnchor());
        LoginFbRewardPanelController ctrl = go.GetComponent<LoginFbRewardPanelController>();
        ctrl.mOnLogin = onLogin;
        UIEventListener.Get(ctrl.loginBtn).onClick = ctrl.OnLogin;
        UIEventListener.Get(ctrl.closeBtn).onClick = ctrl.OnClose;
        ctrl.Refresh(received);
        return ctrl;
    }

    /// <summary>
    /// received: the player has signed in and got the reward, so the login button gives way.
    /// </summary>
    public void Refresh(bool received)
    {
        loginBtn.SetActive(!received);
        receivedObj.SetActive(received);
    }

    void OnLogin(GameObject go)
    {
        if (mOnLogin != null)
        {
            mOnLogin();
        }
    }

    void OnClose(GameObject go)
    {
        GetComponent<UIComponent>().End();
    }
}
