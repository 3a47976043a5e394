/*
 * Runs the activity panel against a test game whose server data holds chosen activities. The tests
 * check titles, bonus labels, the countdown and page icons, and paging with the Next and Front
 * buttons. They also check that the panel is gone after a close click, or after one frame when no
 * activity runs.
 */
using LitJson;
using UnityEngine;
using Xunit;

public class ActivityTests
{
    const string Panel = "Panel_Activity(Clone)/";

    /// <summary>
    /// Replaces the data's activities with one entry per event id, each ending 3600 seconds in,
    /// which the panel shows as 01:00:00. Passing no ids leaves an empty list.
    /// </summary>
    static void Activities(JsonData data, params int[] eventIds)
    {
        data["activities"] = JsonMapper.ToObject("[]");
        foreach (int id in eventIds)
        {
            data["activities"].Add(JsonMapper.ToObject("{\"eventId\": " + id + ", \"endIn\": 3600}"));
        }
    }

    static string Label(string path)
    {
        return Ui.Find(Panel + path).GetComponent<UILabel>().text;
    }

    [Fact]
    public void TheBookShowsTheRunningActivitiesAndFlipsPages()
    {
        using (TestGame game = TestGame.Start(d => Activities(d, 1008, 1011)))
        {
            ActivityPanelController panel = ActivityPanelController.Create();
            Assert.Equal("Medicine Week", panel.mTitle.text);
            Assert.Equal("Every cure step pays more coins.", panel.mDesc.text);
            Assert.Equal("+20%", Label("LeftTex/Offset/1008_en"));
            Assert.Equal("Cure income", Label("LeftTex/Offset/1008_en/Name"));
            Assert.Equal("1008-1", Ui.Find(Panel + "RightTex").GetComponent<UISprite>().spriteName);
            Assert.Equal("01:00:00", panel.mTime.text);
            Assert.Equal("Ended", panel.mRightHalfPageTime.text);
            // Just over one second passes, so the countdown drops from 01:00:00 to 00:59:59.
            Engine.Step(1.05f);
            Assert.Equal("00:59:59", panel.mTime.text);
            UISprite[] icons = panel.mPageGrid.gameObject.GetComponentsInChildren<UISprite>();
            Assert.Equal(new[] { "Page-blue", "Page-gray" }, System.Array.ConvertAll(icons, s => s.spriteName));

            // The flip leaves the old title in place at first, and the second activity's title
            // shows only after 2.1 more seconds.
            Ui.Click(Panel + "NextBtn");
            Assert.Equal("Medicine Week", panel.mTitle.text);
            Engine.Step(2.1f);
            Assert.Equal("Building Sale", panel.mTitle.text);
            // The 1011 event is a reduction: 0.8 shows as 20% without a plus sign.
            Assert.Equal("20%", Label("LeftTex/Offset/1011_en"));
            Assert.Equal(new[] { "Page-gray", "Page-blue" }, System.Array.ConvertAll(icons, s => s.spriteName));
            Assert.True(ActivityManager.GetInstance().ContainActivity(ActivityEffectType.BuildCostReduce));
            Assert.False(ActivityManager.GetInstance().ContainActivity(ActivityEffectType.ExpIncrease));

            // Going forward and then back again ends on the first activity, with its page icon
            // blue again.
            Ui.Click(Panel + "NextBtn");
            Ui.Click(Panel + "FrontBtn");
            Engine.Step(2.1f);
            Assert.Equal("Medicine Week", panel.mTitle.text);
            Assert.Equal("Page-blue", icons[0].spriteName);

            // A bonus of 1.3 is stored just below it and still shows as 30%.
            ActivityEffectInfo medicine = ActivityManager.GetInstance().GetEffect(ActivityEffectType.MedicineIncrease);
            medicine.effectValue = 1.3f;
            panel.mLeftTex.Refresh(ActivityManager.GetInstance().GetConfigDic()[1008]);
            // The label was written by Refresh while the bonus was 1.3, so putting 1.2 back
            // afterwards leaves +30% on screen.
            medicine.effectValue = 1.2f;
            Assert.Equal("+30%", Label("LeftTex/Offset/1008_en"));

            Ui.Click(Panel + "CloseBtn");
            Engine.Frame();
            Assert.Null(Ui.Find("Panel_Activity(Clone)"));
        }
    }

    [Fact]
    public void WithoutActivitiesThePanelClosesItself()
    {
        using (TestGame game = TestGame.Start(d => Activities(d)))
        {
            // One frame after Create, a panel with no activities to show has already removed
            // itself.
            ActivityPanelController.Create();
            Engine.Frame();
            Assert.Null(Ui.Find("Panel_Activity(Clone)"));
        }
    }
}
