/*
 * Opens the daily panel and keeps its rows in step with play. Create shows a tip and returns null
 * when the player's level is below the opening level of the DayLine building; otherwise it
 * instantiates the prefab under the UI anchor and runs Init. Init subscribes to cure, income and
 * visit events and to "new_day", then calls Init on every row with DailyManager's shared task
 * info. OnDestroy removes the same four handlers and broadcasts "overview_complete".
 */
using UnityEngine;
using System.Collections.Generic;
using LianMap;

public class DailyPanelController : MonoBehaviour
{
    private const string PREFAB_PATH = "GuiPrefab/Daily/DailyPanel";

    /// <summary>
    /// Assigned in the prefab; each row's own mType decides which task it shows.
    /// </summary>
    public List<DailyItemController> mDailyItems;
    public UILabel mTitle;
    DailyTaskInfo mTaskData;

    public static DailyPanelController Create()
    {
        BuildingFuncTipController.instance.HideTip(FixBuildingType.DayLine);
        int needLevel = BuildingManager.GetInstance().GetFixBuilding(FixBuildingType.DayLine).openLevel_;
        if (PlayerInfo.GetInstance().GetLevel() < needLevel)
        {
            WeakTip.CreateTip(string.Format(LanguageManager.GetInstance().GetText("building_level_not_enough"), needLevel, GlobalFormat.GetBuildingName((int)FixBuildingType.DayLine, false)));
            return null;
        }
        // Instantiate returns null through the as-cast if the loaded prefab is not a GameObject.
        GameObject dailyPanel = Instantiate(Resources.Load(PREFAB_PATH)) as GameObject;
        NGUIUtility.SetParent(dailyPanel, UIManager.GetInstance().GetUIAnchor());
        DailyPanelController panelController = dailyPanel.GetComponent<DailyPanelController>();
        panelController.Init();
        return panelController;
    }

    private void Init()
    {
        // Removing each handler before adding it avoids duplicate subscriptions.
        EventNotificationCenter.GetInstance().RemoveListener("new_day", OnNewDay);
        EventNotificationCenter.GetInstance().RemoveListener<LianMapPatient>("overview_cure_success", OnRefresh);
        EventNotificationCenter.GetInstance().RemoveListener<int>("cure_income", OnRefresh);
        EventNotificationCenter.GetInstance().RemoveListener<LianMapPatient>("overview_visit", OnRefresh);
        EventNotificationCenter.GetInstance().AddListener("new_day", OnNewDay);
        EventNotificationCenter.GetInstance().AddListener<LianMapPatient>("overview_cure_success", OnRefresh);
        EventNotificationCenter.GetInstance().AddListener<int>("cure_income", OnRefresh);
        EventNotificationCenter.GetInstance().AddListener<LianMapPatient>("overview_visit", OnRefresh);
        mTitle.text = LanguageManager.GetInstance().GetText("daily_title");
        // The int overload is picked only to reach OnRefresh(); the 0 is ignored.
        OnRefresh(0);
    }

    /// <summary>
    /// These overloads only adapt the event signatures; the payload is ignored.
    /// </summary>
    private void OnRefresh(LianMapPatient patient)
    {
        OnRefresh();
    }

    private void OnRefresh(int income)
    {
        OnRefresh();
    }

    private void OnRefresh()
    {
        // Read again on each refresh, since DailyManager creates the info only after player data
        // arrives.
        mTaskData = DailyManager.GetDailyTaskInfo();

        for (int i = 0; i < mDailyItems.Count; i++)
        {
            mDailyItems[i].Init(mTaskData);
        }
    }

    void OnDestroy()
    {
        EventNotificationCenter.GetInstance().RemoveListener("new_day", OnNewDay);
        EventNotificationCenter.GetInstance().RemoveListener<LianMapPatient>("overview_cure_success", OnRefresh);
        EventNotificationCenter.GetInstance().RemoveListener<int>("cure_income", OnRefresh);
        EventNotificationCenter.GetInstance().RemoveListener<LianMapPatient>("overview_visit", OnRefresh);
        // The broadcast makes listeners such as DailyTaskInfo.OnComplete recount after the panel
        // closes.
        EventNotificationCenter.GetInstance().Broadcast("overview_complete");
    }

    void OnNewDay()
    {
        // Only shows a tip; DailyTaskInfo and TaskInfo reset the data on the same event.
        WeakTip.CreateTip(GetText("new_day_refresh"));
    }

    string GetText(string key)
    {
        return LanguageManager.GetInstance().GetText(key);
    }
}
