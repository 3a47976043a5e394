using System;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The start: loads the settings, starts the managers, loads the player from the server (command
/// 110) and hands the profile out. Keeps the server clock and pumps the socket every frame.
/// </summary>
public class GameManager : MonoBehaviour
{
    public const int SECONDS_PER_DAY = 86400;

    private static GameManager instance;

    public ApplicationConfig appConfig;

    private long serverTimeAtLoad;
    private float gameTimeAtLoad;
    private long serverDay = -1;

    public static GameManager GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        appConfig = JsonConvert.DeserializeObject<ApplicationConfig>(Resources.Load<TextAsset>("ApplicationConfig").text);
        appConfig.Init();
        // A new game start: the session comes from the saved prefs and nothing of a previous run
        // stays queued or subscribed.
        SessionManager.GetInstance().Load();
        EventNotificationCenter.GetInstance().Clear();
        SocketManager.GetInstance().Clear();
        SocketDelayManager.Instance.Clear();
        serverTimeAtLoad = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        gameTimeAtLoad = Time.time;
    }

    void Start()
    {
        // The first scene holds the UI root with the main UI.
        UIManager.GetInstance().GetUIAnchor();
        LoadPlayer();
    }

    /// <summary>
    /// Starts the BaseManagers and asks the server for the session's player.
    /// </summary>
    public void LoadPlayer()
    {
        StartCoroutine(DailyManager.GetInstance().Init());
        StartCoroutine(SocialManager.GetInstance().Init());
        SocketNetCommand command = new SocketNetCommand(NetProtocol.ON_LOAD_DATA, OnLoadData, OnLoadFail);
        command.AddField("uid", SessionManager.GetInstance().GetLoginId());
        SocketManager.GetInstance().Send(command);
    }

    private void OnLoadData(JsonValue json)
    {
        serverTimeAtLoad = json.Get("serverTime").GetLong();
        gameTimeAtLoad = Time.time;
        serverDay = GetCurrentTime() / SECONDS_PER_DAY;
        JsonValue user = json.Get("user");
        PlayerInfo.GetInstance().InitData(user);
        KnapsackManager.GetInstance().InitData(user);
        BuildingManager.GetInstance().InitData(user);
        TechnologyManager.GetInstance().InitData(user);
        ActivityManager.GetInstance().InitData(user);
        RuneManager.instance.InitData(user);
        GuideManager.GetInstance().InitData(user);
        EventNotificationCenter.GetInstance().Broadcast<JsonValue>("fetch_player_info", user);
        SocialManager.GetInstance().NetLoadInfo(user);
    }

    private void OnLoadFail(JsonValue json)
    {
        BJDebug.LogWarning("[GameManager] load data failed: " + JsonUtility.ToString(json));
    }

    /// <summary>
    /// Server time in seconds: the server time of the last load plus the game time since.
    /// </summary>
    public long GetCurrentTime()
    {
        return serverTimeAtLoad + (long)(Time.time - gameTimeAtLoad);
    }

    /// <summary>
    /// Seconds to the next server midnight (UTC).
    /// </summary>
    public long GetTimeSpanOfNextDay()
    {
        return SECONDS_PER_DAY - GetCurrentTime() % SECONDS_PER_DAY;
    }

    void Update()
    {
        SocketDelayManager.Instance.Update();
        SocketManager.GetInstance().Update();
        long day = GetCurrentTime() / SECONDS_PER_DAY;
        if (serverDay >= 0 && day != serverDay)
        {
            serverDay = day;
            EventNotificationCenter.GetInstance().Broadcast("new_day");
        }
    }
}
