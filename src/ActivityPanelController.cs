/*
 * Shows the configured activities as pages of a book, one page at a time, each with a title, a
 * description, two pictures, a countdown and a row of page dots. Create builds the panel, and Init
 * fills it from the first activity, starts a timer that refreshes both countdown labels, and wires
 * the three buttons. Paging swaps the static content and turns two half-page overlays in sequence
 * with one-second HOTween rotations to cover the change. canFlip blocks more paging until both
 * turns finish, and mIndex is the page position that every refresh step reads.
 */
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Newtonsoft.Json;
using System.Linq;
using UnityEngine;

public class ActivityPanelController : MonoBehaviour {
    public const string GUI_PATH = "GuiPrefab/Activity/Panel_Activity";

    public UILabel mTitle;
    public UILabel mTime;
    public UILabel mDesc;
    public ActivityPictureController mLeftTex;  
    public ActivityPictureController mRightTex;
    
    public GameObject mPageIconPre;
    public UIGrid mPageGrid;

    public GameObject mCloseBtn;
    public GameObject mFrontBtn;
    public GameObject mNextBtn;

    public GameObject mLeftHalfPage;
    public UILabel mLeftHalfPageTitle;
    public ActivityPictureController mLeftHalfPageTex; 

    public GameObject mRightHalfPage;
    public ActivityPictureController mRightHalfPageTex;
    public UILabel mRightHalfPageTime;

    /// <summary>
    /// Holds one dot per activity, in list order; the dot at mIndex is drawn blue.
    /// </summary>
    List<UISprite> mPageIconList = new List<UISprite>();

    List<ActivityItemInfo> mActivityList;

    /// <summary>
    /// Holds the end times of the page shown on the right and of the right half overlay; each
    /// countdown is its end time minus the game's current time.
    /// </summary>
    int mNormalTime;
    int mHalfPageTime;

    /// <summary>
    /// Stays between 0 and Count - 1 because of the guards in both paging handlers.
    /// </summary>
    int mIndex;

    /// <summary>
    /// Is false while a turn animates, so a second click cannot move mIndex in the middle of a
    /// turn.
    /// </summary>
    bool canFlip;

    public static ActivityPanelController Create() {
        GameObject go = Instantiate(Resources.Load(GUI_PATH)) as GameObject;
        NGUIUtility.SetParent(go, UIManager.GetInstance().GetUIAnchor());
        ActivityPanelController panelController = go.GetComponent<ActivityPanelController>();
        panelController.Init();
        return panelController;
    }

    void Init() {
        mActivityList = ActivityManager.GetInstance().GetConfigDic().Values.ToList();
        //must check
        if (mActivityList.Count == 0) {
            OnEnd(null);
            return;
        }
        int eventId = mActivityList[0].eventId;
        mTitle.text = GetText("activity_name_" + eventId);
        mDesc.text = GetText("activity_detail_" + eventId);
        mDesc.GetComponent<TypewriterEffect>().ResetToBeginning();

        mLeftTex.Refresh(mActivityList[0]);
        mRightTex.Refresh(mActivityList[0], false);

        // Only the main end time is set here; mHalfPageTime stays 0 until a flip calls
        // SetRightHalfTime.
        mNormalTime = (int)mActivityList[0].endTime;

        mIndex = 0;
        canFlip = true;

        InitPageIcon();
        // InitTimeLab recomputes both labels from the stored end times each time the timer calls
        // it.
        Timer.Create(gameObject, InitTimeLab).StartTimer();

        UIEventListener.Get(mCloseBtn).onClick = OnEnd;
        UIEventListener.Get(mFrontBtn).onClick = OnFrontPage;
        UIEventListener.Get(mNextBtn).onClick = OnNextPage;
    }

    void InitPageIcon() {
        mPageIconList.Clear();
        for (int i = 0; i < mActivityList.Count; i++) {
            UISprite sp = NGUITools.AddChild(mPageGrid.gameObject, mPageIconPre).GetComponent<UISprite>();
            mPageIconList.Add(sp);
        }
        mPageGrid.repositionNow = true;
        RefreshPageIcon();
    }

    void InitTimeLab(float time) {
        int currentTime = (int)GameManager.GetInstance().GetCurrentTime();
        // For example, an end time of 1000 and a current time of 940 give 60 for
        // Timer.GetFormatTime; a result of 0 or less shows the "end" text.
        int remainTime = mNormalTime - currentTime;
        if (remainTime <= 0) {
            mTime.text = GetText("end");
        }
        else {
            mTime.text = Timer.GetFormatTime(remainTime);
        }
        remainTime = mHalfPageTime - currentTime;
        if (remainTime <= 0) {
            mRightHalfPageTime.text = GetText("end");
        }
        else {
            mRightHalfPageTime.text = Timer.GetFormatTime(remainTime);
        }
    }

    void OnFrontPage(GameObject go) {
        if (mIndex == 0 || !canFlip) {
            return;
        }
        canFlip = false;
        // Lays the left overlay flat at 180 degrees with the old page's left picture and title,
        // covering the static left side while it switches to the previous page.
        mLeftHalfPage.transform.localRotation = Quaternion.Euler(0, 180, 0);
        mLeftHalfPageTex.Refresh(mActivityList[mIndex]);
        mLeftHalfPageTitle.text = mTitle.text;
        mIndex--;
        int eventId = mActivityList[mIndex].eventId;
        mTitle.text = GetText("activity_name_" + eventId);
        mDesc.text = GetText("activity_detail_" + eventId);
        mDesc.GetComponent<TypewriterEffect>().ResetToBeginning();
        mLeftTex.Refresh(mActivityList[mIndex]);
        mRightHalfPageTex.Refresh(mActivityList[mIndex], false);
        SetRightHalfTime((int)mActivityList[mIndex].endTime);
        // The left overlay turns edge-on to 90 degrees, then the right overlay turns from 90 to 0
        // and reveals the previous page's right picture, which was already set on it.
        HOTween.To(mLeftHalfPage.transform, 1, new TweenParms().Prop("localRotation", Quaternion.Euler(0, 90, 0)).OnComplete(() => {
            RefreshPageIcon();
            HOTween.To(mRightHalfPage.transform, 1, new TweenParms().Prop("localRotation", Quaternion.Euler(0, 0, 0)).OnComplete(() => {
                mRightTex.Refresh(mActivityList[mIndex], false);
                SetNormalTime((int)mActivityList[mIndex].endTime);
                // Both overlays rest edge-on at 90 degrees between turns, which is the start angle
                // the next turn expects.
                mRightHalfPage.transform.localRotation = Quaternion.Euler(0, 90, 0);
                canFlip = true;
            }).Ease(EaseType.Linear));
        }).Ease(EaseType.Linear));
    }

    void OnNextPage(GameObject go) {
        if (mIndex == mActivityList.Count - 1 || !canFlip) {
            return;
        }
        canFlip = false;
        // Mirrors OnFrontPage: the right overlay lies flat at 0 degrees with the old page's right
        // picture and countdown while the static right side moves to the next page.
        mRightHalfPage.transform.localRotation = Quaternion.Euler(0, 0, 0);
        mRightHalfPageTex.Refresh(mActivityList[mIndex], false);
        SetRightHalfTime(mNormalTime);
        mIndex++;
        int eventId = mActivityList[mIndex].eventId;
        mRightTex.Refresh(mActivityList[mIndex], false);
        mLeftHalfPageTitle.text = GetText("activity_name_" + eventId);
        mDesc.text = GetText("activity_detail_" + eventId);
        mDesc.GetComponent<TypewriterEffect>().ResetToBeginning();
        mLeftHalfPageTex.Refresh(mActivityList[mIndex]);
        SetNormalTime((int)mActivityList[mIndex].endTime);
        // The right overlay turns edge-on and the dots update; then the left overlay turns to 180
        // with the new left picture and title, which are copied to the static side at the end.
        HOTween.To(mRightHalfPage.transform, 1, new TweenParms().Prop("localRotation", Quaternion.Euler(0, 90, 0)).OnComplete(() => {
            RefreshPageIcon();
            HOTween.To(mLeftHalfPage.transform, 1, new TweenParms().Prop("localRotation", Quaternion.Euler(0, 180, 0)).OnComplete(() => {
                mLeftTex.Refresh(mActivityList[mIndex]);
                mTitle.text = mLeftHalfPageTitle.text;
                mLeftHalfPage.transform.localRotation = Quaternion.Euler(0, 90, 0);
                canFlip = true;
            }).Ease(EaseType.Linear));
        }).Ease(EaseType.Linear));
    }

    /// <summary>
    /// Stores the end time for later timer ticks and redraws the label at once.
    /// </summary>
    void SetNormalTime(int time) {
        mNormalTime = time;
        int currentTime = (int)GameManager.GetInstance().GetCurrentTime();
        int remainTime = mNormalTime - currentTime;
        if (remainTime <= 0) {
            mTime.text = GetText("end");
        }
        else {
            mTime.text = Timer.GetFormatTime(remainTime);
        }
    }

    void SetRightHalfTime(int time) {
        mHalfPageTime = time;
        int currentTime = (int)GameManager.GetInstance().GetCurrentTime();
        int remainTime = mHalfPageTime - currentTime;
        if (remainTime <= 0) {
            mRightHalfPageTime.text = GetText("end");
        }
        else {
            mRightHalfPageTime.text = Timer.GetFormatTime(remainTime);
        }
    }

    void RefreshPageIcon() {
        for (int i = 0; i < mPageIconList.Count; i++) {
            if (i == mIndex) {
                mPageIconList[i].spriteName = "Page-blue";
            }
            else {
                mPageIconList[i].spriteName = "Page-gray";
            }
        }
    }

    string GetText(string key) {
        return LanguageManager.GetInstance().GetText(key);
    }

    void OnEnd(GameObject go) {
        // Closes through the attached UIComponent; Init also calls this with null when there are
        // no activities.
        GetComponent<UIComponent>().End();
    }
}
