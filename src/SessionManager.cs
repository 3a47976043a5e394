using UnityEngine;

/// <summary>
/// The signed-in session: login id (the game uid), third-party id and account type, kept in
/// PlayerPrefs.
/// </summary>
public class SessionManager
{
    public const string DEFAULT_LOGIN_ID = "10001";

    private static SessionManager instance;

    private string loginId = DEFAULT_LOGIN_ID;
    private string thirdId = string.Empty;
    private int accountType;

    public static SessionManager GetInstance()
    {
        if (instance == null)
        {
            instance = new SessionManager();
            instance.Load();
        }
        return instance;
    }

    public void Load()
    {
        loginId = PlayerPrefs.HasKey("loginId") ? PlayerPrefs.GetString("loginId") : DEFAULT_LOGIN_ID;
        thirdId = PlayerPrefs.HasKey("thirdId") ? PlayerPrefs.GetString("thirdId") : string.Empty;
        accountType = PlayerPrefs.HasKey("accountType") ? PlayerPrefs.GetInt("accountType") : 0;
    }

    public void Save()
    {
        PlayerPrefs.SetString("loginId", loginId);
        PlayerPrefs.SetString("thirdId", thirdId ?? string.Empty);
        PlayerPrefs.SetInt("accountType", accountType);
        PlayerPrefs.Save();
    }

    public string GetLoginId()
    {
        return loginId;
    }

    public void SetLoginId(string loginId)
    {
        this.loginId = loginId;
    }

    public string GetThirdId()
    {
        return thirdId;
    }

    public void SetThirdId(string thirdId)
    {
        this.thirdId = thirdId;
    }

    public int GetAccountType()
    {
        return accountType;
    }

    public void SetAccountType(int accountType)
    {
        this.accountType = accountType;
    }

    /// <summary>
    /// Whether the server entry in use (the first SLB entry of the settings) is a China server.
    /// </summary>
    public bool IsChinaServer()
    {
        return GameManager.GetInstance().appConfig.topSLBServers[0].isChina;
    }
}
