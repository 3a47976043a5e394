using System;
 using UnityEngine;
 using Newtonsoft.Json;

/// <summary>
/// Script game center manager. iPhone's system only!!!
/// </summary>
public class GameCenterManager
{
    private string thirdId;
	private string userName;
    private bool isDoBind;

    private static GameCenterManager instance;
    public GameCenterManager ()
	{
	}

	/// <summary>
    /// Gets the instance.
    /// </summary>
    /// <returns>The instance.</returns>
	public static GameCenterManager GetInstance()
    {
        // Not locked, so GetInstance is meant to be called from one thread.
        if (instance == null)
        {
            instance = new GameCenterManager();
        }
        return instance;
    }

	/// <summary>
	/// Init this instance.
	/// </summary>
	public void Init()
	{
	}

	/// <summary>
	/// Login the GameCenter.
    /// thirdId = player id
    /// userName = Alias
	/// </summary>
	public void Login(string thirdId, string userName)
	{
        this.thirdId = thirdId;
		this.userName = userName;
	}

    /// <summary>
    /// Determines if has third identifier.
    /// </summary>
    /// <returns><c>true</c> if this instance has third identifier; otherwise, <c>false</c>.</returns>
    public bool HasThirdId()
    {
		// The Trim check treats an id of only whitespace as absent, so BindAccount is not driven
		// with a blank account.
		return !string.IsNullOrEmpty(thirdId) && !string.IsNullOrEmpty(thirdId.Trim());
    }

    /// <summary>
    /// Gets the third identifier.
    /// </summary>
    /// <returns>The third identifier.</returns>
    public string GetThirdId()
    {
        return thirdId;
    }

    /// <summary>
    /// Gets the name of the user.
    /// </summary>
    /// <returns>The user name.</returns>
	public string GetUserName()
	{
		return userName;
	}

    /// <summary>
    /// Sets the do bind.
    /// </summary>
    /// <param name="val">If set to <c>true</c> value.</param>
    public void SetDoBind(bool val)
    {
        isDoBind = val;
    }

    /// <summary>
    /// Determines if is bind account.
    /// </summary>
    /// <returns><c>true</c> if this instance is bind account; otherwise, <c>false</c>.</returns>
    public bool IsBindAccount()
    {
        return isDoBind;
    }

    /// <summary>
    /// Bind Account
    /// </summary>
    public void BindAccount()
    {
        BJDebug.Log("[GameCenterManager] BindAccount...");
        // The flag is cleared before sending, so IsBindAccount reports false for the rest of this
        // request whether it succeeds or fails.
        SetDoBind(false);
        SocketNetCommand bindAccountCommand = new SocketNetCommand(NetProtocol.ON_THIRD_ACCOUNT_BINDING, BindSuccess, BindFail);
        bindAccountCommand.SetHost(SocketManager.GetInstance().GetSLBIPAddress());
        bindAccountCommand.SetPort(SocketManager.GetInstance().GetSLBPort());
        bindAccountCommand.SetNoBlock();
        bindAccountCommand.UnAddGID();
        bindAccountCommand.AddField("uid", SessionManager.GetInstance().GetLoginId());
        // Sends whatever Login last stored; if Login was never called this field is null.
        bindAccountCommand.AddField("account", thirdId);
        // 106 must match the account type written to the session in BindSuccess, or the saved link
        // will not describe what the server bound.
        bindAccountCommand.AddField("accountType", 106);
        SocketManager.GetInstance().Send(bindAccountCommand);
    }

    /// <summary>
    /// Bind Account Success
    /// </summary>
    /// <param name="json"></param>
    private void BindSuccess(JsonValue json)
    {
        BJDebug.Log("[GameCenterManager] BindAccount BindSuccess");
        // Uses the current thirdId, not the one sent; a Login call between send and reply would
        // save a different id.
        SessionManager.GetInstance().SetThirdId(thirdId);
        SessionManager.GetInstance().SetAccountType(106);
        // Save runs after both setters so the stored session holds the id and type together.
        SessionManager.GetInstance().Save();
    }

    /// <summary>
    /// Bind Account Fail
    /// </summary>
    /// <param name="json"></param>
    private void BindFail(JsonValue json)
    {
        BJDebug.Log("[GameCenterManager] BindAccount BindFail");
        
    }
    
}
