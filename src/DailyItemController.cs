/*
 * Drives one daily-task row of the panel. Init stores the shared DailyTaskInfo, subscribes Refresh
 * to "overview_complete" and routes clicks to OnDailyTask. Refresh redraws the countdown,
 * collider, labels, normal or gray atlases and the pulse tween from that info. mType selects
 * either one sub-task (money, visitor, cure) or the total. A click on a completed, unclaimed row
 * sends a claim request; on success the reward currency is applied, the task is marked received
 * and "overview_complete" is broadcast so every row and the DailyTaskInfo recount and redraw.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using System.Collections.Generic;
using Holoville.HOTween.Core;

public class DailyItemController : MonoBehaviour
{
    const string NORMAL_RESOURCE_ATLAS = "Atlas/GUI/resource/resourceAtlas";
    const string GRAY_RESOURCE_ATLAS = "Atlas/GUI/resource/resourceGrayAtlas";
    const string NORMAL_DAILY_ATLAS = "Atlas/GUI/DailyPanel/DailyPanelAtlas";
    const string GRAY_DAILY_ATLAS = "Atlas/GUI/DailyPanel/DailyPanelGrayAtlas";

    /// <summary>
    /// Chooses which entry of mInfo this row shows: total reads the DailyTaskInfo fields, any other
    /// value indexes mTaskInfos, so that key must exist there.
    /// </summary>
    public DailyType mType;
    public UIButton mEventBtn;
    public UILabel mTitle;
    public UISprite mCurIcon;
    public UILabel mProgress;
    public UILabel mExpNum;
    public UILabel mCoinNum;
    public UILabel mRefreshTime;
    public UISprite mMoneyIcon;
    public UISprite mVisitorIcon;
    public UISprite mCureIcon;

    DailyTaskInfo mInfo;
    public UISprite mExpSprite;
    public UISprite mCoinSprite;
    public GameObject mCompeleteObj;
    public UISprite mExpIconBg;
    public UISprite mCoinIconBg;
    /// <summary>
    /// Set by CallRecv and cleared by both server callbacks, so only one claim is in flight per
    /// row.
    /// </summary>
    bool isRequesting = false;
    /// <summary>
    /// Written by InitSpr and read by Anim, which is why Refresh calls InitSpr before Anim.
    /// </summary>
    bool curState;
    TweenScale expScale;
    TweenScale moneyScale;
    /// <summary>
    /// Stays true from Anim until StopAnim, so repeated Refresh calls never start a second pulse
    /// tween.
    /// </summary>
    bool animIsPlaying = false;

    Color titleEffectColor;
    Color progressColor;
    Color grayColor;
    UIAtlas normalDailyAtlas;
    UIAtlas grayDailyAtlas;

    /// <summary>
    /// Keeps the inspector colors so InitSpr can restore them after it has grayed the row.
    /// </summary>
    void Awake()
    {
        titleEffectColor = mTitle.effectColor;
        progressColor = mProgress.color;
    }

    void Start()
    {
        // Each row shakes once when it first becomes active; ShakeAnim is public and can be
        // replayed.
        ShakeAnim();
    }

    /// <summary>
    /// Called again on every panel refresh, so each step here has to be repeatable; it returns this
    /// for chaining.
    /// </summary>
    public DailyItemController Init(DailyTaskInfo info)
    {
        mInfo = info;
        grayColor = new Color(113.0f / 255, 113.0f / 255, 113.0f / 255, 1);
        normalDailyAtlas = Resources.Load<UIAtlas>(NORMAL_DAILY_ATLAS);
        grayDailyAtlas = Resources.Load<UIAtlas>(GRAY_DAILY_ATLAS);
        // Removing before adding keeps a single Refresh subscription when Init runs more than
        // once.
        EventNotificationCenter.GetInstance().RemoveListener("overview_complete", Refresh);
        EventNotificationCenter.GetInstance().AddListener("overview_complete", Refresh);
        Refresh();
        UIEventListener.Get(gameObject).onClick = OnDailyTask;
        return this;
    }

    /// <summary>
    /// The order matters: InitSpr sets curState, which Anim then reads to decide whether to pulse.
    /// </summary>
    void Refresh()
    {
        if (mRefreshTime != null)
        {
            InitTime();
        }
        InitClick();
        InitLab();
        InitSpr();
        Anim();
    }

    /// <summary>
    /// Disables the row's collider once its reward has been received; it never turns the collider
    /// back on.
    /// </summary>
    void InitClick()
    {
        if (mType == DailyType.total)
        {
            if (DailyManager.GetDailyTaskInfo().mHasRecv)
            {
                GetComponent<BoxCollider>().enabled = false;
            }
        }
        else if (DailyManager.GetDailyTaskInfo().mTaskInfos[mType].mHasRecv)
        {
            GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// 更新倒计时
    /// </summary>
    void InitTime()
    {
        // The coroutine handle stops a second countdown from starting while one already runs; an
        // inactive object cannot start coroutines, so it waits for a later refresh.
        if (gameObject.activeInHierarchy && timeCor == null)
        {
            timeCor = StartCoroutine(RefreshTime());
        }
    }

    Coroutine timeCor;

    void OnDisable()
    {
        // Deactivation stops the countdown, so the next refresh starts it again.
        timeCor = null;
    }

    /// <summary>
    /// Rewrites the label every frame with the time left until the next day, and stops only when
    /// the object is disabled.
    /// </summary>
    IEnumerator RefreshTime()
    {
        while (true)
        {
            string timeStr = Timer.GetFormatTime(GameManager.GetInstance().GetTimeSpanOfNextDay());
            mRefreshTime.text = GlobalFormat.GetColon(GetText("refresh"), timeStr);
            yield return 0;
        }
    }

    /// <summary>
    /// Completed rows use the normal atlases and saved colors; unfinished rows use the gray atlases
    /// and grayColor.
    /// </summary>
    void InitSpr()
    {
        switch (mType)
        {
            case DailyType.money:
            case DailyType.visitor:
            case DailyType.cure:
                curState = mInfo.mTaskInfos[mType].mCompelete;
                UIAtlas resAtlas = Resources.Load<UIAtlas>(curState ? NORMAL_RESOURCE_ATLAS : GRAY_RESOURCE_ATLAS);
                UIAtlas backgroundAtlas = curState ? normalDailyAtlas : grayDailyAtlas;
                mExpSprite.atlas = resAtlas;
                mExpIconBg.atlas = backgroundAtlas;
                mCoinSprite.atlas = resAtlas;
                mCoinIconBg.atlas = backgroundAtlas;
                mTitle.effectColor = curState ? titleEffectColor : grayColor;
                mProgress.color = curState ? progressColor : grayColor;

                if (mCurIcon != null)
                {
                    mCurIcon.atlas = backgroundAtlas;
                }

                // The check mark appears only once the task is both completed and received.
                mCompeleteObj.SetActive(mInfo.mTaskInfos[mType].mCompelete && mInfo.mTaskInfos[mType].mHasRecv);

                break;
            case DailyType.total:
                curState = mInfo.mCompelete;
                UIAtlas resAtlas2 = Resources.Load<UIAtlas>(curState ? NORMAL_RESOURCE_ATLAS : GRAY_RESOURCE_ATLAS);
                mExpSprite.atlas = resAtlas2;
                mExpIconBg.atlas = curState ? normalDailyAtlas : grayDailyAtlas;
                mCoinSprite.atlas = resAtlas2;
                mCoinIconBg.atlas = curState ? normalDailyAtlas : grayDailyAtlas;
                mTitle.effectColor = curState ? titleEffectColor : grayColor;
                mProgress.color = curState ? progressColor : grayColor;

                // In the total row, each sub-task icon is grayed on its own, so finished sub-tasks
                // stand out before the total is done.
                if (mMoneyIcon != null)
                {
                    mMoneyIcon.atlas = mInfo.mTaskInfos[DailyType.money].mCompelete ? normalDailyAtlas : grayDailyAtlas;
                }
                if (mVisitorIcon != null)
                {
                    mVisitorIcon.atlas = mInfo.mTaskInfos[DailyType.visitor].mCompelete ? normalDailyAtlas : grayDailyAtlas;
                }
                if (mCureIcon != null)
                {
                    mCureIcon.atlas = mInfo.mTaskInfos[DailyType.cure].mCompelete ? normalDailyAtlas : grayDailyAtlas;
                }

                mCompeleteObj.SetActive(mInfo.mCompelete && mInfo.mHasRecv);

                break;
        }
    }

    /// <summary>
    /// Pulses the whole row between scale 1 and 1.1 over one second while its reward can be claimed
    /// (complete but not received).
    /// </summary>
    void Anim()
    {
        if (!animIsPlaying)
        {
            bool isRecv = mType == DailyType.total ? mInfo.mHasRecv : mInfo.mTaskInfos[mType].mHasRecv;

            if (curState && !isRecv)
            {
                mExpSprite.transform.localScale = Vector3.one;
                mCoinSprite.transform.localScale = Vector3.one;

                expScale = TweenScale.Begin(gameObject, 1, new Vector3(1.1f, 1.1f, 1.1f));
                expScale.style = UITweener.Style.PingPong;
                expScale.PlayForward();
                animIsPlaying = true;
            }
        }
    }

    /// <summary>
    /// Only acts after Anim has created a tween; it resets the scales that the pulse and Anim
    /// changed.
    /// </summary>
    void StopAnim()
    {
        if (expScale != null)
        {
            animIsPlaying = false;
            expScale.enabled = false;
            transform.localScale = Vector3.one;
            mExpSprite.transform.localScale = Vector3.one;
            mCoinSprite.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// The title key is built from the enum name, e.g. "daily_task_money".
    /// </summary>
    void InitLab()
    {
        mTitle.text = GetText("daily_task_" + mType);
        BJDebug.LogWarning("type:" + mType);
        if (mType != DailyType.total)
        {
            int cur = mInfo.mTaskInfos[mType].mCurValue;
            int target = mInfo.mTaskInfos[mType].mTargetValue;
            // Progress is capped at the target, so 7 of 5 shows as 5/5; the total row is shown
            // without this cap.
            if (cur > target)
            {
                cur = target;
            }
            mProgress.text = GlobalFormat.GetComparison(cur + string.Empty, target + string.Empty);
            mExpNum.text = mInfo.mTaskInfos[mType].mReward.GetItem(KnapsackType.Exp).num + string.Empty;
            mCoinNum.text = mInfo.mTaskInfos[mType].mReward.GetItem(KnapsackType.Coin).num + string.Empty;
        }
        else
        {
            mProgress.text = GlobalFormat.GetComparison(mInfo.mCurValue + string.Empty, mInfo.mTargetValue + string.Empty);
            mExpNum.text = mInfo.mReward.GetItem(KnapsackType.Exp).num + string.Empty;
            mCoinNum.text = mInfo.mReward.GetItem(KnapsackType.Coin).num + string.Empty;
        }
    }

    string GetText(string key)
    {
        return LanguageManager.GetInstance().GetText(key);
    }

    /// <summary>
    /// Reads state from DailyManager instead of mInfo; both are the same object when the panel
    /// built this row.
    /// </summary>
    void OnDailyTask(GameObject go)
    {
        BJDebug.LogWarning("处理 -" + mType + "- 任务事件");
        if (mType == DailyType.total)
        {
            if (DailyManager.GetDailyTaskInfo().mCompelete && !DailyManager.GetDailyTaskInfo().mHasRecv)
            {
                CallRecv();
            }
        }
        else if (DailyManager.GetDailyTaskInfo().mTaskInfos[mType].mCompelete && !DailyManager.GetDailyTaskInfo().mTaskInfos[mType].mHasRecv)
        {
            CallRecv();
        }
    }

    public void ShakeAnim()
    {
        // Stops any running tween on this transform and zeroes its rotation, so the shake always
        // starts from rest.
        HOTween.Kill(gameObject.transform);
        gameObject.transform.localEulerAngles = Vector3.zero;
        // Shakes localEulerAngles around z by 10 degrees over 2 seconds.
        HOTween.Shake(gameObject.transform, 2f, new TweenParms().Prop("localEulerAngles", new Vector3(0f, 0f, 10f)), 0.1f, 0.5f);
    }

    void CallRecv()
    {
        // isRequesting blocks a second request until OnRecvSuccess or Fail clears it.
        if (isRequesting)
        {
            return;
        }
        isRequesting = true;
        SocketNetCommand command = new SocketNetCommand(NetProtocol.ON_DAILY_RECV, OnRecvSuccess, Fail);
        // The server identifies the task by the integer value of mType.
        command.AddField("id", (int)mType);
        SocketDelayManager.Instance.SendDelay(command);
    }

    void OnRecvSuccess(JsonValue json)
    {
        isRequesting = false;

        // Applies the currency granted in the response before the local task is marked received.
        KnapsackManager.GetInstance().ProcessCurrency(json);

        if (mType == DailyType.total)
        {
            DailyManager.GetDailyTaskInfo().CallRecv();
        }
        else
        {
            DailyManager.GetDailyTaskInfo().mTaskInfos[mType].CallRecv();
        }

        // Fires Refresh on every row and DailyTaskInfo.OnComplete, which recounts claimed
        // sub-tasks for the total row.
        EventNotificationCenter.GetInstance().Broadcast("overview_complete");
        StopAnim();
        GetComponent<BoxCollider>().enabled = false;
    }

    void Fail(JsonValue json)
    {
        isRequesting = false;
        // The server status code selects the localized message, e.g. sc 5 shows "server_sc_5".
        int sc = json.Get("sc").GetInt();
        ConfirmDlg.CreateTitleDlg(GetText("wrong_lab"), GetText("server_sc_" + sc), null, null);
    }

    void OnDestroy()
    {
        // Unsubscribes so the event center no longer calls Refresh on this destroyed row.
        EventNotificationCenter.GetInstance().RemoveListener("overview_complete", Refresh);
    }
}
