/*
 * Links the game to a social login SDK through a lazily created singleton. Init picks the SDK type
 * from the server region, and SDK calls, server requests and text keys all branch on that stored
 * type. LoginSuccess asks the server which player owns the SDK's userId. QuerySuccess then either
 * binds that id to the current player, accepts it, or offers to switch to the owning player; query
 * and bind failures log out. Friends flow from LoadFriends to the SDK, then SetFriendList, a
 * server exchange that fills SocialFriendInfo entries, and finally the friend panel, all sharing
 * friendMap.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class SocialManager : BaseManager, IBaseManager
{
	public SocialManager()
	{
	}

	public int ShareCount
	{
		get;
		set;
	}

	/// <summary>
	/// True means the first-login reward is still unclaimed. It is set from fbReward in NetLoadInfo
	/// or by SetFirstLoginReward, and it gates both reward panels.
	/// </summary>
	public bool hasFirstLoginReward
	{
		get;
		private set;
	}

	public static SocialManager GetInstance()
	{
		if (SocialManager.instance == null)
		{
			SocialManager.instance = new SocialManager();
		}
		return SocialManager.instance;
	}

	public override void Clear()
	{
	}

	/// <summary>
	/// Until this runs, currentSDKType is 0, which matches neither 0x6C nor 0x66. So every type
	/// check depends on Init having run first.
	/// </summary>
	public override IEnumerator Init()
	{
		if (SessionManager.GetInstance().IsChinaServer())
		{
			this.currentSDKType = 0x6C;
		}
		else
		{
			this.currentSDKType = 0x66;
		}
		yield return 0;
		yield break;
	}

	public void NetLoadInfo(JsonValue userData)
	{
		// A null shareAppCount or a missing fbReward key leaves the current value unchanged. For
		// fbReward, a value of 0 sets the flag true and a value of 1 sets it false.
		if (!userData.Get("shareAppCount").IsNull())
		{
			this.ShareCount = userData.Get("shareAppCount").GetInt();
		}
		if (userData.HasKey("fbReward"))
		{
			this.hasFirstLoginReward = (userData.Get("fbReward").GetInt() == 0);
		}
	}

	public void Login()
	{
		this.LoginHandler();
	}

	/// <summary>
	/// Only acts when the reward is unclaimed and the type is the one IsFacebook checks. The panel
	/// gets LoginHandler as its callback, and its controller is kept so ShowFbFirstLoginRewardPanel
	/// can refresh it later.
	/// </summary>
	public void LoginReward()
	{
		if (!this.hasFirstLoginReward)
		{
			return;
		}
		if (this.currentSDKType == 0x66)
		{
			this.firstLoginFbCtr = LoginFbRewardPanelController.Create(new SystemDelegate.VoidDelegate(this.LoginHandler), false);
		}
	}

	private void LoginHandler()
	{
		// The SDK is re-initialised with the current type before every login and logout.
		MobileSDK.InitSDK(this.currentSDKType);
		MobileSDK.Login();
	}

	public void Logout()
	{
		// Facebook friends are cleared from the friend panel before the SDK logout.
		FriendPanelManager.GetInstance().ClearFBfriend();
		MobileSDK.InitSDK(this.currentSDKType);
		MobileSDK.Logout();
	}

	public void Invite()
	{
		if (this.currentSDKType == 0x6C)
		{
			ConfirmDlg.CreateOnlyConfirm(LanguageManager.GetInstance().GetText("function_is_developing"), null, true);
		}
		else
		{
			// fbImageUrlFormat gets "friendInvite" as its {0} argument. The China-server type only
			// shows a "function is developing" text instead.
			string imageUrl = string.Format(GlobalConfig.GetInstance().fbImageUrlFormat, "friendInvite");
			JsonValue jsonValue = JsonValue.Object();
			jsonValue.Add("linkUrl", "https://invite.example/app");
			jsonValue.Add("imageUrl", imageUrl);
			MobileSDK.InvokeSDKMethod(SdkType.InviteFBFriends, JsonUtility.ToString(jsonValue));
		}
	}

	public void ShareLink(string msg, string fileName, byte[] bytes)
	{
		if (this.currentSDKType == 0x66)
		{
			string imageUrl = string.Format(GlobalConfig.GetInstance().fbImageUrlFormat, fileName);
			UnityEngine.Debug.Log("FB ShareLink----" + imageUrl + "----fileName----:" + fileName + "---description---:" + msg);
			JsonValue jsonValue = JsonValue.Object();
			jsonValue.Add("image", imageUrl);
			jsonValue.Add("description", msg);
			string fbShareLinkUrl = GlobalConfig.GetInstance().fbShareLinkUrl;
			// Image and description are packed into JSON, then Base64 encoded. The result is
			// URL-escaped because Base64 can contain '+', '/' and '=', which would corrupt the
			// query string. For any other type nothing is shared.
			string shareUrl = string.Concat(new string[]
			{
				fbShareLinkUrl,
				"?data=",
				UnityEngine.WWW.EscapeURL(BJUtility.EncodeBase64(JsonUtility.ToString(jsonValue)))
			});
			UnityEngine.Debug.Log("FB Share Link:" + shareUrl);
			JsonValue linkData = JsonValue.Object();
			linkData.Add("link", shareUrl);
			MobileSDK.InvokeSDKMethod(SdkType.FacebookShare, JsonUtility.ToString(linkData));
		}
	}

	public void LoginSuccess(JsonValue jsonData)
	{
		string thirdId = jsonData.Get("userId").GetString();
		// A null or empty userId ends the login flow silently. The ownership query goes to the SLB
		// host and port rather than the default connection.
		if (!string.IsNullOrEmpty(thirdId))
		{
			SocketNetCommand socketNetCommand = new SocketNetCommand(NetProtocol.ON_GET_UID_BY_ACCOUNTTYPE, delegate(JsonValue js)
			{
				this.QuerySuccess(js, thirdId);
			}, new SystemDelegate.NetDelegate(this.QueryFail));
			socketNetCommand.SetHost(SocketManager.GetInstance().GetSLBIPAddress());
			socketNetCommand.SetPort(SocketManager.GetInstance().GetSLBPort());
			socketNetCommand.AddField("account", thirdId);
			socketNetCommand.AddField("accountType", this.currentSDKType);
			SocketManager.GetInstance().Send(socketNetCommand);
		}
	}

	private void QueryFail(JsonValue json)
	{
		BJDebug.LogWarning("Query Fail:" + JsonUtility.ToString(json));
		// The raw error JSON is shown to the player before the social session is logged out.
		ConfirmDlg.CreateOnlyConfirm(JsonUtility.ToString(json), null, true);
		this.Logout();
	}

	private void QuerySuccess(JsonValue json, string thirdId)
	{
		string uid = json.Get("uid").GetString();
		// The Trim check makes a whitespace-only uid such as " " count as unbound. In that case
		// the bind request and the SetSocialId request are both sent at once, without waiting for
		// the bind result.
		if (string.IsNullOrEmpty(uid) || string.IsNullOrEmpty(uid.Trim()))
		{
			this.SendBindCommand(thirdId);
			this.SetSocialId(thirdId);
		}
		else if (uid == SessionManager.GetInstance().GetLoginId())
		{
			if (this.currentSDKType == 0x66)
			{
				this.LoadFriends(true);
				this.ShowFbFirstLoginRewardPanel();
			}
			this.SetSocialId(thirdId);
		}
		else
		{
			// The id belongs to a different player. Confirming switches the saved session to that
			// player, and cancelling logs out of the SDK.
			string key = "facebook_find_back";
			if (this.currentSDKType == 0x6C)
			{
				key = "weixin_find_back";
			}
			ConfirmDlg.CreateConfirmAndCancel(LanguageManager.GetInstance().GetText(key), delegate(UnityEngine.GameObject go)
			{
				this.RestartLogin(go, uid, thirdId);
			}, new UIEventListener.VoidDelegate(this.CancelBindBack), string.Empty, string.Empty, false);
		}
	}

	private void RestartLogin(UnityEngine.GameObject go, string loginId, string thirdId)
	{
		// The session is saved with the other player's login id before the scene-level logout
		// runs.
		SessionManager.GetInstance().SetLoginId(loginId);
		SessionManager.GetInstance().SetThirdId(thirdId);
		SessionManager.GetInstance().SetAccountType(this.currentSDKType);
		SessionManager.GetInstance().Save();
		HTSceneManager.GetInstance().Logout();
	}

	private void CancelBindBack(UnityEngine.GameObject go)
	{
		this.Logout();
	}

	private void ShowFbFirstLoginRewardPanel()
	{
		if (this.hasFirstLoginReward)
		{
			// A stored controller from LoginReward is refreshed; otherwise a new panel is created
			// without a callback.
			if (this.firstLoginFbCtr != null)
			{
				this.firstLoginFbCtr.Refresh(true);
			}
			else
			{
				LoginFbRewardPanelController.Create(null, true);
			}
		}
	}

	private void SendBindCommand(string thirdId)
	{
		SocketNetCommand socketNetCommand = new SocketNetCommand(NetProtocol.ON_THIRD_ACCOUNT_BINDING, delegate(JsonValue js)
		{
			this.BindSuccess(js, thirdId);
		}, new SystemDelegate.NetDelegate(this.BindFail));
		socketNetCommand.SetHost(SocketManager.GetInstance().GetSLBIPAddress());
		socketNetCommand.SetPort(SocketManager.GetInstance().GetSLBPort());
		socketNetCommand.AddField("uid", SessionManager.GetInstance().GetLoginId());
		socketNetCommand.AddField("account", thirdId);
		socketNetCommand.AddField("accountType", this.currentSDKType);
		SocketManager.GetInstance().Send(socketNetCommand);
	}

	private void BindSuccess(JsonValue json, string thirdId)
	{
		// On success the third id and account type are persisted, then the first-login reward
		// panel may show.
		SessionManager.GetInstance().SetThirdId(thirdId);
		SessionManager.GetInstance().SetAccountType(this.currentSDKType);
		SessionManager.GetInstance().Save();
		this.ShowFbFirstLoginRewardPanel();
	}

	private void BindFail(JsonValue json)
	{
		BJDebug.LogWarning("SendBind Fail:" + JsonUtility.ToString(json));
		// Code 1050 shows the platform-specific "already bound" text and 1051 shows the account
		// version. Any other code shows no dialog, and every failure ends in Logout.
		int code = json.Get("sc").GetInt();
		if (code == 1050)
		{
			string key = "facebook_already_bind";
			if (this.currentSDKType == 0x6C)
			{
				key = "weixin_already_bind";
			}
			ConfirmDlg.CreateOnlyConfirm(LanguageManager.GetInstance().GetText(key), null, true);
		}
		else if (code == 1051)
		{
			ConfirmDlg.CreateOnlyConfirm(LanguageManager.GetInstance().GetText("account_already_bind"), null, true);
		}
		this.Logout();
	}

	public void SetSocialId(string socialId)
	{
		// No failure callback and no SLB host are set, unlike the query and bind requests.
		SocketNetCommand socketNetCommand = new SocketNetCommand(NetProtocol.ON_SET_FACEBOOK_ID, new SystemDelegate.NetDelegate(this.SetSocialIdSuccess), null);
		socketNetCommand.AddField("facebookId", socialId);
		SocketManager.GetInstance().Send(socketNetCommand);
	}

	private void SetSocialIdSuccess(JsonValue json)
	{
		BJDebug.LogWarning("设置fb成功");
	}

	public void LoadFriends(bool isImmediateLoad = false)
	{
		// Example: loadFriendTime 1000 and current time 1200 gives 200 ≤ 300, so the call returns.
		// At 1301 it loads. The timestamp updates even when the type is not 0x66.
		if (!isImmediateLoad && GameManager.GetInstance().GetCurrentTime() - this.loadFriendTime <= LOAD_FRIENDS_CACHE_TIME)
		{
			return;
		}
		this.loadFriendTime = GameManager.GetInstance().GetCurrentTime();
		if (this.currentSDKType == 0x66)
		{
			MobileSDK.InvokeSDKMethod(SdkType.GetFBFriends, string.Empty);
		}
	}

	public void SetFriendList(JsonValue json)
	{
		// Both collections are rebuilt from scratch. A repeated id stays twice in
		// friendThirdIdList, but only its first entry is kept in friendMap.
		this.friendMap.Clear();
		this.friendThirdIdList.Clear();
		for (int i = 0; i < json.GetLength(); i++)
		{
			string imageUrl = json.Get(i).Get("picture").Get("data").Get("url").GetString();
			string name = json.Get(i).Get("name").GetString();
			string id = json.Get(i).Get("id").GetString();
			this.friendThirdIdList.Add(id);
			SocialFriendInfo value = SocialFriendInfo.Create(name, imageUrl, id);
			if (!this.friendMap.ContainsKey(id))
			{
				this.friendMap.Add(id, value);
			}
		}
		this.ExchangeData();
	}

	private void ExchangeData()
	{
		JsonValue jsonValue = JsonUtility.CreateJsonByStrList(this.friendThirdIdList);
		SocketNetCommand socketNetCommand = new SocketNetCommand(NetProtocol.ON_EXCHANGE_FRIENDIDS, new SystemDelegate.NetDelegate(this.ExchangeDataSuccess), null);
		// The exchange is sent as a non-blocking async command.
		socketNetCommand.SetNoBlock();
		socketNetCommand.AddField("facebookIds", jsonValue);
		SocketManager.GetInstance().SendAsyncCMD(socketNetCommand);
	}

	private void ExchangeDataSuccess(JsonValue json)
	{
		JsonValue jsonValue = json.Get("friendInfo");
		for (int i = 0; i < jsonValue.GetLength(); i++)
		{
			string facebookId = jsonValue.Get(i).Get("facebookId").GetString();
			// Entries whose facebookId is not in friendMap are skipped. The same friendMap
			// instance is then passed to the friend panel.
			if (this.friendMap.ContainsKey(facebookId))
			{
				this.friendMap[facebookId].SetUserInfo(jsonValue.Get(i));
			}
		}
		FriendPanelManager.GetInstance().RefrashFriendInfo(this.friendMap);
	}

	public void GetShareReward()
	{
		SocketNetCommand cmd = new SocketNetCommand(NetProtocol.ON_GET_SHARE_REWARD, delegate(JsonValue json)
		{
			// On success the rewarded currency is applied and ShareCount is raised locally by one.
			// No failure handler is given.
			KnapsackManager.GetInstance().ProcessCurrency(json, true);
			this.ShareCount++;
		}, null);
		SocketDelayManager.Instance.SendDelay(cmd, true);
	}

	public Dictionary<string, SocialFriendInfo> GetFirends()
	{
		return this.friendMap;
	}

	public void SetFirstLoginReward(bool val)
	{
		this.hasFirstLoginReward = val;
	}

	public void SetShareCount(int value)
	{
		this.ShareCount = value;
	}

	public void SetImage(string url)
	{
		BJDebug.LogWarning("设置玩家头像：" + url);
		this.userImageUrl = url;
	}

	public string GetImage()
	{
		return this.userImageUrl;
	}

	public int GetSocialType()
	{
		return this.currentSDKType;
	}

	public bool IsFacebook()
	{
		return 0x66 == this.currentSDKType;
	}

	/// <summary>
	/// The friend-reload window, in the units returned by GameManager.GetCurrentTime.
	/// </summary>
	private const int LOAD_FRIENDS_CACHE_TIME = 300;

	private static SocialManager instance;

	/// <summary>
	/// Keyed by the third-party friend id, and shared through GetFirends and the friend panel
	/// refresh.
	/// </summary>
	private Dictionary<string, SocialFriendInfo> friendMap = new Dictionary<string, SocialFriendInfo>();

	private List<string> friendThirdIdList = new List<string>();

	private int currentSDKType;

	private string userImageUrl = string.Empty;

	private LoginFbRewardPanelController firstLoginFbCtr;

	/// <summary>
	/// Stays 0 until the first load, so the first call compares the current time against 0.
	/// </summary>
	private long loadFriendTime;
}
