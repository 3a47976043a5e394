/*
 * Tests the research screens against a TestGame profile: a tile upgrades, counts down and is sped
 * up with diamonds; an upgrade right after a speed-up counts only its own time; the upgrade button
 * refuses below the unlock level and while another research runs; too few diamonds send no
 * request; a friend's research is listed during a visit; and the tip shows and hides the
 * countdown. Spawn instantiates a prefab from Resources under the UI anchor, Text reads a label at
 * a child path, and Tech finds a tech entry in the server state by id.
 */
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class ScienceTests
{
    const string Upgrade = "Panel_ScienceUpgrade(Clone)/";

    static T Spawn<T>(string path) where T : Component
    {
        GameObject go = Object.Instantiate(Resources.Load(path)) as GameObject;
        NGUIUtility.SetParent(go, UIManager.GetInstance().GetUIAnchor());
        return go.GetComponent<T>();
    }

    static string Text(Component root, string path)
    {
        return root.transform.Find(path).GetComponent<UILabel>().text;
    }

    static JsonData Tech(TestGame game, int id)
    {
        // First throws when no entry has the id.
        return game.Server.State["techInfo"].Cast<JsonData>().First(t => (int)t["id"] == id);
    }

    [Fact]
    public void TileUpgradesThenCountsDownAndTheSpeedUpLevelsTheFieldUp()
    {
        using (TestGame game = TestGame.Start())
        {
            ScienceItemController tile = Spawn<ScienceItemController>("GuiPrefab/ScienceItem");
            tile.Refrash(TechnologyManager.GetInstance().GetCurTechConfig(ScienceType.pharmacy));
            Assert.Equal("Pharmacy", tile.iconNameLab.text);
            Assert.Equal("200", Text(tile, "Cost/Num"));
            Assert.True(tile.costItem.gameObject.activeSelf);

            Ui.Click(tile.gameObject);
            UpgradeController dlg = Ui.Under<UpgradeController>();
            // The dialog for level 2 lists two items; the one for level 3 at the end lists three.
            Assert.Equal(2, dlg.itemGrid.transform.childCount);
            Assert.Equal("NAMEKUJI", Text(dlg.newitemGrid, "NewTemplate(Clone)/Name"));
            // Level 2 takes two minutes.
            Assert.Equal("00:02:00", dlg.timeLab.text);
            Ui.Click(Upgrade + "Upgrade/UpgradeBtn");
            Engine.Frame();
            // A destroyed Unity object compares as false, so after one frame the dialog is gone.
            Assert.False(dlg);

            Engine.Step(3);
            // 800 coins are the fresh profile's 1000 less the 200 shown on the tile.
            Assert.Equal(800, KnapsackManager.GetInstance().GetItemNum(KnapsackType.Coin));
            Assert.True(TechnologyManager.GetInstance().IsHaveLevelUpInfo());
            Assert.True(tile.blueCover.gameObject.activeSelf);
            Assert.False(tile.costItem.gameObject.activeSelf);
            // Three seconds into the 120 s the tile shows 01:57, under a blue cover instead of its
            // cost.
            Assert.StartsWith("01:5", tile.cdTimeLab.text);

            // 116 s left at 60 s a diamond: 2 diamonds.
            Ui.Click(tile.gameObject);
            ConfirmDlg confirm = Ui.Under<ConfirmDlg>();
            Assert.Equal("Finish this research now for 2 Diamonds?", confirm.messageLabel.text);
            Ui.Click(confirm.confirmBtn);
            // The step lets the speed-up reply arrive before the checks.
            Engine.Step(1);
            // The server's tech 1 and the local pharmacy config both reach level 2, the 2 diamonds
            // leave 58, and no level-up is pending.
            Assert.Equal(2, (int)Tech(game, 1)["level"]);
            Assert.Equal(2, TechnologyManager.GetInstance().mTechInfo.configDic[ScienceType.pharmacy].level);
            Assert.Equal(58, KnapsackManager.GetInstance().GetItemNum(KnapsackType.Diamond));
            Assert.False(TechnologyManager.GetInstance().IsHaveLevelUpInfo());
            // Two more seconds clear the blue cover, and the tile shows level 3's cost of 500.
            Engine.Step(2);
            Assert.False(tile.blueCover.gameObject.activeSelf);
            Assert.Equal("500", Text(tile, "Cost/Num"));
            // Done: a tap opens the next level's dialog, not another speed-up.
            Ui.Click(tile.gameObject);
            Assert.Null(Ui.Under<ConfirmDlg>());
            Assert.Equal(3, Ui.Under<UpgradeController>().itemGrid.transform.childCount);
        }
    }

    [Fact]
    public void AnUpgradeRightAfterASpeedUpCountsDownOnlyTheNewLevel()
    {
        using (TestGame game = TestGame.Start())
        {
            ScienceItemController tile = Spawn<ScienceItemController>("GuiPrefab/ScienceItem");
            tile.Refrash(TechnologyManager.GetInstance().GetCurTechConfig(ScienceType.pharmacy));
            TechnologyManager.GetInstance().OnUpScience((int)ScienceType.pharmacy);
            Engine.Step(1.5f);
            Ui.Click(tile.gameObject);
            Ui.Click(Ui.Under<ConfirmDlg>().confirmBtn);
            // Short frames let the speed-up reply be handled before the next tap.
            for (int i = 0; i < 5; i++)
            {
                Engine.Frame(0.01f);
            }
            Ui.Click(tile.gameObject);
            // With the research finished by the speed-up, this tap opens the level 3 dialog and
            // starts its upgrade.
            Ui.Click(Upgrade + "Upgrade/UpgradeBtn");
            for (int i = 0; i < 5; i++)
            {
                Engine.Frame(0.01f);
            }
            // Level 3 takes 600 s; the sped-up level's countdown must not come back.
            for (int i = 0; i < 20; i++)
            {
                Engine.Step(0.1f);
                Assert.Matches("^(10:00|09:5)", tile.cdTimeLab.text);
            }
        }
    }

    [Fact]
    public void UpgradeClickRefusesBelowTheUnlockLevelAndWhileResearchRuns()
    {
        // The first tech entry's levelUpEndTime is set to game0End, so a research is running when
        // the game starts.
        using (TestGame game = TestGame.Start(d => d["techInfo"][0]["levelUpEndTime"] = game0End))
        {
            TechnologyManager tm = TechnologyManager.GetInstance();
            // The next injection level needs player level 15; the player is 12.
            UpgradeController dlg = UpgradeController.Create(tm.GetCurTechConfig(ScienceType.inject));
            Ui.Click(Upgrade + "Upgrade/UpgradeBtn");
            Assert.Equal("Requires level 15.", Ui.Under<WeakTip>().mLabel.text);
            // The refused dialog stays open and is destroyed by hand.
            Assert.True(dlg);
            Object.Destroy(dlg.gameObject);
            // Three seconds let the first WeakTip fade, as a tip is gone within 2.5 s, so Under
            // finds the next one.
            Engine.Step(3);

            UpgradeController.Create(tm.GetCurTechConfig(ScienceType.facelift));
            Ui.Click(Upgrade + "Upgrade/UpgradeBtn");
            Assert.Equal("Another research is already running.", Ui.Under<WeakTip>().mLabel.text);
            Assert.True(Ui.Under<UpgradeController>());
            Engine.Step(1);
            // Neither refusal sends an UP_SCIENCE request.
            Assert.DoesNotContain(game.Server.Requests, r => (int)r["cmd"] == NetProtocol.UP_SCIENCE);
        }
    }

    [Fact]
    public void SpeedUpWithTooFewDiamondsSendsNothing()
    {
        // With levelUpEndTime 0 no research runs at the start, so OnUpScience can begin one.
        using (TestGame game = TestGame.Start(d => { d["diamond"] = 1; d["techInfo"][0]["levelUpEndTime"] = 0; }))
        {
            ScienceItemController tile = Spawn<ScienceItemController>("GuiPrefab/ScienceItem");
            tile.Refrash(TechnologyManager.GetInstance().GetCurTechConfig(ScienceType.pharmacy));
            TechnologyManager.GetInstance().OnUpScience((int)ScienceType.pharmacy);
            Engine.Step(3);
            // About 117 s left: the price is 2 diamonds; the player has 1.
            Ui.Click(tile.gameObject);
            Ui.Click(Ui.Under<ConfirmDlg>().confirmBtn);
            Engine.Step(1);
            // The refused speed-up sends no SPEED_SCIENCE request and the level stays 1.
            Assert.DoesNotContain(game.Server.Requests, r => (int)r["cmd"] == NetProtocol.SPEED_SCIENCE);
            Assert.Equal(1, TechnologyManager.GetInstance().mTechInfo.configDic[ScienceType.pharmacy].level);
        }
    }

    // Pharmacy's level-up in the profile ends far in the future.
    const long game0End = 4000000000;

    [Fact]
    public void VisitPanelListsTheFriendsResearch()
    {
        using (TestGame game = TestGame.Start())
        {
            FriendManager.instance.Visit("20002");
            // A one-second step lets the visit finish loading before IsVisiting is checked.
            Engine.Step(1);
            Assert.True(FriendManager.instance.IsVisiting());
            ScienceVisitController panel = ScienceVisitController.Create();
            ScienceVisitItem[] items = panel.itemGrid.GetComponentsInChildren<ScienceVisitItem>();
            // The friend's three research entries appear as three items, each with its name and
            // level.
            Assert.Equal(3, items.Length);
            Assert.Contains(items, i => i.disName.text == "Pharmacy" && i.level.text == "Level 3");
            Assert.Contains(items, i => i.disName.text == "Surgery" && i.level.text == "Level 1");
            FriendManager.instance.EndVisit();
            Assert.False(FriendManager.instance.IsVisiting());
        }
    }

    [Fact]
    public void TipShowsTheCountdownAndHidesWhenNothingRuns()
    {
        using (TestGame game = TestGame.Start())
        {
            TechnologyTipController tip = Spawn<TechnologyTipController>("GuiPrefab/TechnologyTip");
            // With no research running, the tip shows its tip object rather than the progress.
            Engine.Frame();
            Assert.False(tip.upgradeProgress.activeSelf);
            Assert.True(tip.tipObj.activeSelf);

            TechnologyManager.GetInstance().OnUpScience((int)ScienceType.pharmacy);
            Engine.Step(1);
            Assert.True(tip.upgradeProgress.activeSelf);
            Assert.False(tip.tipObj.activeSelf);
            // One second in, 119 s are left: the countdown reads 00:01:59 and the speed-up costs 2
            // diamonds, as in the 116 s case above.
            Assert.StartsWith("00:01:5", tip.scienceCdCount.text);
            Assert.Equal("2", tip.costCount.text);

            // Time runs out: the level-up ends and the tip hides the countdown.
            Engine.Step(125);
            Assert.False(tip.upgradeProgress.activeSelf);
            Assert.Equal(2, TechnologyManager.GetInstance().mTechInfo.configDic[ScienceType.pharmacy].level);
        }
    }
}
