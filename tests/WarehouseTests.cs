/*
 * These tests cover the warehouse panel: its slot display, buying an extra slot with diamonds,
 * refusal when diamonds are short, and taking a building out. Each test opens the panel with
 * BuildWarehouseController.Create and clicks slots through Ui. It then checks labels,
 * BuildingManager and the server's recorded requests and state.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WarehouseTests
{
    /// <summary>
    /// Call this again after a change. An earlier array still holds the old grid's slots.
    /// </summary>
    static BuildWarehouseItemController[] Slots(BuildWarehouseController panel)
    {
        return panel.itemGrid.gameObject.GetComponentsInChildren<BuildWarehouseItemController>();
    }

    /// <summary>
    /// Counts the recorded requests whose cmd matches, to show whether something reached the
    /// server.
    /// </summary>
    static int Requests(TestGame game, int cmd)
    {
        return game.Server.Requests.FindAll(r => (int)r["cmd"] == cmd).Count;
    }

    [Fact]
    public void SlotsShowTheStoredKindsAndABoughtSlotArrivesAfterTheReply()
    {
        using (TestGame game = TestGame.Start())
        {
            BuildWarehouseController panel = BuildWarehouseController.Create();
            BuildWarehouseItemController[] slots = Slots(panel);
            // The default data holds four slots, two of them filled, plus one buy slot: 4 − 2 = 2
            // free.
            Assert.Equal(5, slots.Length);
            Assert.Equal("Gold Tree", slots[0].nameLabel.text);
            Assert.Equal("2", slots[0].itemNum.text);
            Assert.Equal("14201", slots[0].itemImage.spriteName);
            Assert.Equal("Eraser Tree", slots[1].nameLabel.text);
            Assert.Equal("", slots[1].itemNum.text);
            Assert.False(slots[2].itemObj.activeSelf || slots[2].plusObj.activeSelf);
            Assert.False(slots[3].itemObj.activeSelf || slots[3].plusObj.activeSelf);
            Assert.True(slots[4].plusObj.activeSelf);
            Assert.Equal("20", slots[4].plusNum.text);
            Assert.Equal("Free slots: 2", panel.remainLabel.text);

            Ui.Click(slots[4].touchObj);
            ConfirmDlg dlg = Ui.Under<ConfirmDlg>();
            Assert.Equal("Spend 20 diamonds for one more warehouse slot?", dlg.messageLabel.text);
            Ui.Click(dlg.confirmBtn);
            // The size stays at 4 until the server replies; half a second brings the reply.
            Assert.Equal(4, BuildingManager.GetInstance().warehouseSize);
            Engine.Step(0.5f);
            Assert.Equal(5, BuildingManager.GetInstance().warehouseSize);
            Assert.Equal(5, (int)game.Server.State["warehouseSize"]);
            // The slot cost 20, so the 60 diamonds drop to 40.
            Assert.Equal(40, KnapsackManager.GetInstance().GetItemNum(KnapsackType.Diamond));
            slots = Slots(panel);
            // Size 5 plus the buy slot gives six slots. The next slot costs 30, and 5 − 2 = 3 are
            // free.
            Assert.Equal(6, slots.Length);
            Assert.False(slots[4].plusObj.activeSelf);
            Assert.Equal("30", slots[5].plusNum.text);
            Assert.Equal("Free slots: 3", panel.remainLabel.text);
        }
    }

    [Fact]
    public void WithoutEnoughDiamondsOnlyATipShows()
    {
        // Five diamonds is below the 20 price, so confirming shows only a tip. No request is sent
        // and the size stays 4.
        using (TestGame game = TestGame.Start(d => d["diamond"] = 5))
        {
            BuildWarehouseController panel = BuildWarehouseController.Create();
            Ui.Click(Slots(panel)[4].touchObj);
            Ui.Click(Ui.Under<ConfirmDlg>().confirmBtn);
            Engine.Step(0.5f);
            Assert.Equal("Not enough diamonds for a new warehouse slot.", Ui.Under<WeakTip>().mLabel.text);
            Assert.Equal(0, Requests(game, NetProtocol.PLUS_BUILDING_WAREHOUSE));
            Assert.Equal(4, BuildingManager.GetInstance().warehouseSize);
        }
    }

    [Fact]
    public void TakingOutABuildingClosesThePanelUnlessTheHudIsLocked()
    {
        using (TestGame game = TestGame.Start())
        {
            BuildWarehouseController panel = BuildWarehouseController.Create();
            // While the HUD locker is set, taking a building out is refused with a tip and no
            // RECOVER_BUILDING request.
            LianMap.LianMapHUDManager.instance.locker = true;
            Ui.Click(Slots(panel)[0].touchObj);
            Assert.Equal("Finish what you are doing first.", Ui.Under<WeakTip>().mLabel.text);
            Assert.Equal(0, Requests(game, NetProtocol.RECOVER_BUILDING));

            LianMap.LianMapHUDManager.instance.locker = false;
            Ui.Click(Slots(panel)[0].touchObj);
            // After the reply the panel is gone and the server keeps two warehouse entries. The
            // local lists now start with 502 and 503.
            Engine.Step(0.5f);
            Assert.Null(Ui.Find("Panel_BuildWarehouse(Clone)"));
            Assert.Equal(2, game.Server.State["warehouse"].Count);
            List<List<BuildingInfo>> content = BuildingManager.GetInstance().GetWarehouseContent();
            Assert.Equal(new[] { 502, 503 }, new[] { content[0][0].uid, content[1][0].uid });
        }
    }
}
