/*
 * Tests the daily tasks: cure income counts toward the money task only from the DayLine open
 * level, a completed tile claims its reward while a claim the server refuses shows an error
 * dialog, the refresh countdown keeps running, and below level 5 the panel does not open. Ui is
 * shared by the UI tests: Find looks under the UI anchor, Click calls a tap handler directly and
 * Under finds the first component of a type in the UI tree.
 */
using LitJson;
using LianMap;
using UnityEngine;
using Xunit;

/// <summary>What the UI tests share: taps and lookups under the UI anchor.</summary>
static class Ui
{
    public static GameObject Find(string path)
    {
        // GameObject.Find returns null when nothing matches, which the tests use to check that a
        // tile part is absent.
        return GameObject.Find("UIRoot/Anchor/" + path);
    }

    public static void Click(GameObject go)
    {
        // The tap is made by calling the listener's onClick directly; a control with no onClick
        // handler throws.
        UIEventListener.Get(go).onClick(go);
    }

    public static void Click(string path)
    {
        Click(Find(path));
    }

    public static T Under<T>() where T : Component
    {
        // GetComponentInChildren skips inactive objects by default, so a hidden dialog or tip
        // reads as null.
        return UIManager.GetInstance().GetUIAnchor().GetComponentInChildren<T>();
    }
}

public class DailyTests
{
    const string Tile = "DailyPanel(Clone)/";

    [Fact]
    public void CureIncomeCountsTowardTheMoneyTaskFromTheOpenLevel()
    {
        Engine.Reset();
        string tasks = "\"dailyTaskInfo\": {\"hasRecv\": 0, \"rewardInfo\": [], \"taskInfo\": [{\"id\": 1, \"curValue\": 0,"
            + " \"hasRecv\": 0, \"targetValue\": 100, \"rewardInfo\": [{\"type\": 101, \"num\": 20}]}]}";
        PlayerInfo.GetInstance().InitData(JsonUtility.Parse("{\"level\": 4}"));
        DailyManager.GetInstance().InitData(JsonUtility.Parse("{" + tasks + "}"));
        TaskInfo money = DailyManager.GetDailyTaskInfo().mTaskInfos[DailyType.money];
        int announced = 0;
        System.Action onComplete = () => announced++;
        EventNotificationCenter.GetInstance().AddListener("overview_complete", onComplete);

        // Below the DayLine building's open level (5 in BuildingConfig.json) income is not counted.
        EventNotificationCenter.GetInstance().Broadcast<int>("cure_income", 80);
        Assert.Equal(0, money.mCurValue);

        PlayerInfo.GetInstance().InitData(JsonUtility.Parse("{\"level\": 5}"));
        EventNotificationCenter.GetInstance().Broadcast<int>("cure_income", 80);
        // Level 5 reaches the open level, so the 80 is counted in full.
        Assert.Equal(80, money.mCurValue);
        Assert.False(money.mCompelete);
        EventNotificationCenter.GetInstance().Broadcast<int>("cure_income", 30);
        EventNotificationCenter.GetInstance().Broadcast<int>("cure_income", 10);
        Assert.Equal(120, money.mCurValue);
        // The value runs past the target of 100 to 120, and completion is announced once even
        // though two broadcasts land at or above the target.
        Assert.True(money.mCompelete);
        Assert.Equal(1, announced);
        // Removing the listener keeps later broadcasts out of this test's counter.
        EventNotificationCenter.GetInstance().RemoveListener("overview_complete", onComplete);
    }

    [Fact]
    public void MoneyTileClaimsItsRewardAndAClaimedTaskGetsTheErrorDialog()
    {
        using (TestGame game = TestGame.Start())
        {
            DailyPanelController panel = DailyPanelController.Create();
            Assert.Equal("Daily Tasks", panel.mTitle.text);
            UILabel progress = Ui.Find(Tile + "Money/Progress").GetComponent<UILabel>();
            Assert.Equal("0/500", progress.text);
            Assert.StartsWith("Refresh: ", Ui.Find(Tile + "Total/RefreshTime").GetComponent<UILabel>().text);

            EventNotificationCenter.GetInstance().Broadcast<int>("cure_income", 300);
            Assert.Equal("300/500", progress.text);
            EventNotificationCenter.GetInstance().Broadcast<int>("cure_income", 300);
            // Two incomes of 300 make 600, yet the label stops at the target of 500.
            Assert.Equal("500/500", progress.text);
            Assert.False(Ui.Find(Tile + "Money/Done") != null);

            // The complete tile pulses; the claim stops it at its own size.
            Engine.Step(0.5f);
            Assert.True(Ui.Find(Tile + "Money").transform.localScale.x > 1.01f);
            Ui.Click(Tile + "Money");
            Engine.Step(0.5f);
            Assert.Equal(1f, Ui.Find(Tile + "Money").transform.localScale.x, 3);
            TaskInfo money = DailyManager.GetDailyTaskInfo().mTaskInfos[DailyType.money];
            Assert.True(money.mHasRecv);
            Assert.Equal(1, (int)game.Server.State["dailyTaskInfo"]["taskInfo"][0]["hasRecv"]);
            // 1200 coins are the fresh profile's 1000 (PatientTests reaches 1070 after 70) plus
            // this task's reward of 200.
            Assert.Equal(1200, KnapsackManager.GetInstance().GetItemNum(KnapsackType.Coin));
            Assert.NotNull(Ui.Find(Tile + "Money/Done"));
            // The claimed tile shows Done and its collider is off, so it takes no more taps; the
            // daily info's own value rises to 1.
            Assert.False(Ui.Find(Tile + "Money").GetComponent<BoxCollider>().enabled);
            Assert.Equal(1, DailyManager.GetDailyTaskInfo().mCurValue);

            // The server already holds the visitor reward as received: the claim is refused.
            game.Server.State["dailyTaskInfo"]["taskInfo"][1]["hasRecv"] = 1;
            for (int i = 0; i < 5; i++)
            {
                EventNotificationCenter.GetInstance().Broadcast<LianMapPatient>("overview_visit", null);
            }
            Ui.Click(Tile + "Visitor");
            Engine.Step(0.5f);
            ConfirmDlg dlg = Ui.Under<ConfirmDlg>();
            Assert.Equal("Error", dlg.titleLabel.text);
            Assert.Equal("Already received.", dlg.messageLabel.text);
            Assert.False(DailyManager.GetDailyTaskInfo().mTaskInfos[DailyType.visitor].mHasRecv);
            Ui.Click(dlg.confirmBtn);
            // Engine.Frame lets the dialog's destruction take effect before the check.
            Engine.Frame();
            Assert.Null(Ui.Under<ConfirmDlg>());

            // Hidden and shown again, the countdown runs on after the next refresh.
            UILabel refresh = Ui.Find(Tile + "Total/RefreshTime").GetComponent<UILabel>();
            panel.gameObject.SetActive(false);
            panel.gameObject.SetActive(true);
            string shown = refresh.text;
            // A 1-coin income makes the panel refresh; 1.1 s later the countdown text has moved
            // on.
            EventNotificationCenter.GetInstance().Broadcast<int>("cure_income", 1);
            Engine.Step(1.1f);
            Assert.NotEqual(shown, refresh.text);

            // A closed panel no longer hears the new day.
            Object.Destroy(panel.gameObject);
            // Object.Destroy takes effect at the end of the frame, so one frame passes before the
            // broadcast.
            Engine.Frame();
            EventNotificationCenter.GetInstance().Broadcast("new_day");
            // No WeakTip appears, so the destroyed panel no longer reacts to new_day.
            Assert.Null(Ui.Under<WeakTip>());
        }
    }

    [Fact]
    public void BelowTheOpenLevelThePanelStaysClosedWithATip()
    {
        using (TestGame game = TestGame.Start(d => d["level"] = 3))
        {
            // At level 3 Create returns null and shows a tip instead, which is gone 2.5 s later.
            Assert.Null(DailyPanelController.Create());
            Assert.Equal("Reach level 5 to open the Daily Tasks Board.", Ui.Under<WeakTip>().mLabel.text);
            Engine.Step(2.5f);
            Assert.Null(Ui.Under<WeakTip>());
        }
    }
}
