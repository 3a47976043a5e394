using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The player's running activities (from the profile) and the activities' effects (from config).
/// </summary>
public class ActivityManager
{
    private const string CONFIG_PATH = "Config/ActivityConfig";

    private static ActivityManager instance;

    Dictionary<int, ActivityItemInfo> mActivities = new Dictionary<int, ActivityItemInfo>();
    Dictionary<int, ActivityEffectInfo> mEffects;

    public static ActivityManager GetInstance()
    {
        if (instance == null)
        {
            instance = new ActivityManager();
        }
        return instance;
    }

    /// <summary>
    /// Reads the profile's activities: [{eventId, endTime}].
    /// </summary>
    public void InitData(JsonValue profile)
    {
        mActivities.Clear();
        JsonValue list = profile.Get("activities");
        for (int i = 0; i < list.GetLength(); i++)
        {
            JsonValue item = list.Get(i);
            int eventId = item.Get("eventId").GetInt();
            mActivities[eventId] = new ActivityItemInfo(eventId, item.Get("endTime").GetLong());
        }
    }

    /// <summary>
    /// The player's activities by event id, in the profile's order.
    /// </summary>
    public Dictionary<int, ActivityItemInfo> GetConfigDic()
    {
        return mActivities;
    }

    public ActivityEffectInfo GetEffect(ActivityEffectType type)
    {
        if (mEffects == null)
        {
            mEffects = new Dictionary<int, ActivityEffectInfo>();
            foreach (ActivityEffectInfo effect in JsonConvert.DeserializeObject<List<ActivityEffectInfo>>(Resources.Load<TextAsset>(CONFIG_PATH).text))
            {
                mEffects[effect.id] = effect;
            }
        }
        ActivityEffectInfo info;
        return mEffects.TryGetValue((int)type, out info) ? info : null;
    }

    /// <summary>
    /// Whether the player has this activity and it has not ended.
    /// </summary>
    public bool ContainActivity(ActivityEffectType type)
    {
        ActivityItemInfo item;
        return mActivities.TryGetValue((int)type, out item) && item.endTime > GameManager.GetInstance().GetCurrentTime()
            && GetEffect(type) != null;
    }
}
