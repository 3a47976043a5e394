/*
 * Tracks one daily sub-task: progress, target, claim flag and reward, loaded from a server entry.
 * Refresh subscribes the task to the event matching its type, and OnValueUp raises progress on
 * each event once the player's level reaches the DayLine opening level. The first time progress
 * reaches the target, it broadcasts "overview_complete" if the reward is still unclaimed.
 * mCompeleteSend keeps that to one broadcast per day, and NewDay resets it.
 */
using LianMap;

public class TaskInfo
{
    /// <summary>
    /// Leaves mReward null and the target at 0, so mCompelete is true at once (0 &gt;= 0).
    /// </summary>
    public TaskInfo(DailyType type)
    {
        this.mId = type;
        this.mCurValue = 0;
        this.mHasRecv = false;
        this.mTargetValue = 0;
    }

    public TaskInfo(JsonValue json)
    {
        Refresh(json);
    }

    /// <summary>
    /// True once the completion broadcast has been sent or the task was already complete when
    /// loaded.
    /// </summary>
    bool mCompeleteSend;

    /// <summary>
    /// 每日任务类型
    /// </summary>
    public DailyType mId { get; private set; }

    /// <summary>
    /// 当前值
    /// </summary>
    public int mCurValue { get; private set; }

    /// <summary>
    /// 是否已领取
    /// </summary>
    public bool mHasRecv { get; private set; }

    /// <summary>
    /// 目标值
    /// </summary>
    public int mTargetValue { get; private set; }

    /// <summary>
    /// 任务奖励
    /// </summary>
    public RewardInfo mReward { get; private set; }

    /// <summary>
    /// 是否完成
    /// </summary>
    public bool mCompelete
    {
        get
        {
            // Example: 4 of 5 is not complete, 5 of 5 and 6 of 5 are.
            return mCurValue >= mTargetValue;
        }
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public void Refresh(JsonValue json)
    {
        mId = (DailyType)json.Get("id").GetInt();
        mCurValue = json.Get("curValue").GetInt();
        mHasRecv = json.Get("hasRecv").GetInt() == 1;
        mTargetValue = json.Get("targetValue").GetInt();
        if (mReward == null)
        {
            mReward = new RewardInfo();
        }
        mReward.InitRewardInfo(json.Get("rewardInfo"));
        // Only the three known types listen for progress; other types only hold the server values.
        switch (mId)
        {
            case DailyType.money:
                EventNotificationCenter.GetInstance().RemoveListener<int>("cure_income", OnValueUp);
                EventNotificationCenter.GetInstance().AddListener<int>("cure_income", OnValueUp);
                break;
            case DailyType.visitor:
                EventNotificationCenter.GetInstance().RemoveListener<LianMapPatient>("overview_visit", OnValueUp);
                EventNotificationCenter.GetInstance().AddListener<LianMapPatient>("overview_visit", OnValueUp);
                break;
            case DailyType.cure:
                EventNotificationCenter.GetInstance().RemoveListener<LianMapPatient>("overview_cure_success", OnValueUp);
                EventNotificationCenter.GetInstance().AddListener<LianMapPatient>("overview_cure_success", OnValueUp);
                break;
            default:
                break;
        }
        // A task loaded as already complete is marked as sent, so later events do not broadcast
        // its completion again.
        if (this.mCompelete)
        {
            this.mCompeleteSend = true;
        }
    }

    /// <summary>
    /// Money progress: each "cure_income" adds its amount, e.g. 80 + 30 = 110 against a target of
    /// 100 completes the task.
    /// </summary>
    void OnValueUp(int num)
    {
        int needLevel = BuildingManager.GetInstance().GetFixBuilding(FixBuildingType.DayLine).openLevel_;
        if (PlayerInfo.GetInstance().GetLevel() < needLevel)
        {
            return;
        }
        // Progress keeps growing past the target; the row caps it only for display.
        this.mCurValue += num;
        if (mCompelete)
        {
            if (mCompeleteSend)
            {
                return;
            }
            mCompeleteSend = true;
            //任务全部完成时发送通知
            if (!mHasRecv)
            {
                EventNotificationCenter.GetInstance().Broadcast("overview_complete");
            }
        }
    }

    void OnValueUp(LianMapPatient info)
    {
        int needLevel = BuildingManager.GetInstance().GetFixBuilding(FixBuildingType.DayLine).openLevel_;
        if (PlayerInfo.GetInstance().GetLevel() < needLevel)
        {
            return;
        }
        // A visit event still counts during a challenge unless the patient failed the cure for a
        // reason other than KickOut.
        if (mId == DailyType.visitor)
        {
            if (ChallengeManager.GetInstance().isChallenging && info.data.currentState == LianMapObjState.CureFailed && info.data.GetCureFailedReason() != PatientInfo.CureFailedReason.KickOut)
            {
                return;
            }
        }
        else if (mId == DailyType.cure)
        {
            // Cure successes never count during a challenge.
            if (ChallengeManager.GetInstance().isChallenging)
            {
                return;
            }
        }
        // Each qualifying visit or cure adds exactly one.
        this.mCurValue++;
        if (mCompelete)
        {
            if (mCompeleteSend)
            {
                return;
            }
            mCompeleteSend = true;
            //任务全部完成时发送通知
            if (!mHasRecv)
            {
                EventNotificationCenter.GetInstance().Broadcast("overview_complete");
            }
        }
    }

    /// <summary>
    /// A new day clears progress and claim; target, reward and event listener stay.
    /// </summary>
    public void NewDay()
    {
        mCurValue = 0;
        mHasRecv = false;
        mCompeleteSend = false;
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void CallRecv()
    {
        mHasRecv = true;
    }
}
