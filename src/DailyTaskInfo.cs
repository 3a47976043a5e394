/*
 * Holds the day's task set and the total reward. Refresh rebuilds one TaskInfo per server entry
 * keyed by its type, counts those both completed and received into mCurValue, and subscribes to
 * "overview_complete" and "new_day". The total counts as complete when that count reaches the
 * number of tasks and each of money, visitor and cure has been received; OnComplete recounts after
 * claims and OnNewDay resets everything.
 */
using System.Collections.Generic;
using LianMap;

public class DailyTaskInfo
{
    /// <summary>
    /// Number of sub-tasks that are both completed and received; the total row shows it against
    /// mTargetValue.
    /// </summary>
    public int mCurValue;

    public DailyTaskInfo(JsonValue json)
    {
        Refresh(json);
    }

    public RewardInfo mReward { get; private set; }
    public Dictionary<DailyType, TaskInfo> mTaskInfos { get; private set; }
    public bool mHasRecv { get; private set; }

    public int mTargetValue
    {
        get
        {
            // The target is the number of sub-tasks loaded, e.g. 3 for money, visitor and cure.
            return mTaskInfos.Count;
        }
    }

    public bool mCompelete
    {
        get
        {
            // With three tasks all claimed, 3 >= 3 and all three flags are true, so the total is
            // complete; a missing money, visitor or cure key throws KeyNotFoundException.
            return mCurValue >= mTargetValue && mTaskInfos[DailyType.cure].mHasRecv
                && mTaskInfos[DailyType.money].mHasRecv && mTaskInfos[DailyType.visitor].mHasRecv;
        }
    }

    public void Refresh(JsonValue json)
    {
        // The count is rebuilt from scratch below, so stale values from a previous load do not
        // carry over.
        mCurValue = 0;
        if (mReward == null)
        {
            mReward = new RewardInfo();
        }
        mReward.InitRewardInfo(json.Get("rewardInfo"));
        if (mTaskInfos == null)
        {
            mTaskInfos = new Dictionary<DailyType, TaskInfo>(default(FastEnumIntEqualityComparer<DailyType>));
        }
        JsonValue tasksJson = json.Get("taskInfo");
        for (int i = 0; i < tasksJson.GetLength(); i++)
        {
            TaskInfo info = new TaskInfo(tasksJson.Get(i));
            // Indexer assignment replaces an existing entry of the same type instead of throwing
            // on a duplicate.
            mTaskInfos[info.mId] = info;
            if (info.mCompelete && info.mHasRecv)
            {
                mCurValue++;
            }
        }
        mHasRecv = json.Get("hasRecv").GetInt() == 1;
        EventNotificationCenter.GetInstance().RemoveListener("overview_complete", OnComplete);
        EventNotificationCenter.GetInstance().AddListener("overview_complete", OnComplete);
        EventNotificationCenter.GetInstance().RemoveListener("new_day", OnNewDay);
        EventNotificationCenter.GetInstance().AddListener("new_day", OnNewDay);
    }

    /// <summary>
    /// Recounts from the current TaskInfo objects, e.g. after a sub-task claim sets its mHasRecv.
    /// </summary>
    void OnComplete()
    {
        this.mCurValue = 0;
        foreach (TaskInfo task in mTaskInfos.Values)
        {
            if (task.mCompelete && task.mHasRecv)
            {
                mCurValue++;
            }
        }
    }

    void OnNewDay()
    {
        this.mCurValue = 0;
        mHasRecv = false;
        // Each TaskInfo is reset in place; its target and reward stay.
        foreach (var item in new List<DailyType>(mTaskInfos.Keys))
        {
            mTaskInfos[item].NewDay();
        }
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void CallRecv()
    {
        mHasRecv = true;
    }
}
