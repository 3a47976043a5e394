/*
 * Owns the daily-task state as a lazily created singleton. Init subscribes NetLoadInfo to
 * "fetch_player_info"; each player-info payload builds the DailyTaskInfo the first time and
 * refreshes the same object in place after that, so references held by rows stay valid.
 * GetDailyTaskInfo reads the singleton field directly and so requires GetInstance to have run
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using LianMap;

public class DailyManager : BaseManager, IBaseManager
{
    const string DAILY_CONFIG = "GameConfigDailyTask";

    /// <summary>
    /// 每日任务管理器实例
    /// </summary>
    protected static DailyManager instance = null;

    /// <summary>
    /// 配置数据
    /// </summary>
    Dictionary<int, DailyConfig> mDailyConfigById = new Dictionary<int, DailyConfig>();

    public DailyTaskInfo mDailyTaskInfo { get; private set; }

    public override void Clear()
    {
        // Empties only the config table; mDailyTaskInfo and the event subscription are kept.
        mDailyConfigById.Clear();
    }

    /// <summary>
    /// 获取每日任务管理器实例
    /// </summary>
    /// <returns></returns>
    public static DailyManager GetInstance()
    {
        if (instance == null)
        {
            instance = new DailyManager();
        }
        return instance;
    }

    /// <summary>
    /// 每日任务初始化
    /// </summary>
    public override IEnumerator Init()
    {
        EventNotificationCenter.GetInstance().RemoveListener<JsonValue>("fetch_player_info", NetLoadInfo);
        EventNotificationCenter.GetInstance().AddListener<JsonValue>("fetch_player_info", NetLoadInfo);
        // Subscribing is the whole setup; the data arrives later through the event.
        yield return 1;
    }

    public void NetLoadInfo(JsonValue userJson)
    {
        InitData(userJson);
    }

    public void InitData(JsonValue userJson)
    {
        // Refreshing in place instead of replacing keeps the object that open panels and rows
        // already hold.
        if (mDailyTaskInfo == null)
        {
            mDailyTaskInfo = new DailyTaskInfo(userJson.Get("dailyTaskInfo"));
        }
        else
        {
            mDailyTaskInfo.Refresh(userJson.Get("dailyTaskInfo"));
        }
    }

    /// <summary>
    /// 获取每日任务信息
    /// </summary>
    /// <returns></returns>
    public static DailyTaskInfo GetDailyTaskInfo()
    {
        // Returns null until a "fetch_player_info" payload has been handled.
        return instance.mDailyTaskInfo;
    }
}
