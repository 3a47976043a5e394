/*
 * These tests drive a started game through TestGame. They cover the loaded profile, how socket
 * replies reach the success or fail callback, the midnight broadcast, reloading after logout and
 * the item-shortage check. Each test gets its own server and player data from TestGame.Start,
 * optionally edited first. It moves time on with Engine.Step or Engine.Frame, then reads the
 * singletons and the server's recorded requests.
 */
using LitJson;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartLoadsTheProfileFromTheServer()
    {
        // The edit is applied before the data file reaches the server. The checks below rely on
        // task entry 0 being the money task.
        using (TestGame game = TestGame.Start(d => { d["level"] = 17; d["dailyTaskInfo"]["taskInfo"][0]["curValue"] = 120; }))
        {
            Assert.Equal(17, PlayerInfo.GetInstance().GetLevel());
            Assert.Equal("10001", PlayerInfo.GetInstance().GetUid());
            TaskInfo money = DailyManager.GetDailyTaskInfo().mTaskInfos[DailyType.money];
            Assert.Equal(120, money.mCurValue);
            Assert.Equal(500, money.mTargetValue);
            Assert.Equal(200, money.mReward.GetItem(KnapsackType.Coin).num);
            Assert.Equal(1000, KnapsackManager.GetInstance().GetItemNum(KnapsackType.Coin));
            // Requests[0] is the first thing the server recorded, the profile load, so it must
            // carry the player's uid.
            Assert.Equal("10001", (string)game.Server.Requests[0]["uid"]);
            // The client clock must match the server clock within one second either way.
            Assert.InRange(GameManager.GetInstance().GetCurrentTime() - game.Server.Now, -1, 1);
            long toMidnight = GameManager.GetInstance().GetTimeSpanOfNextDay();
            // Current time plus the span to the next day must land on a multiple of 86400. For
            // example, at 86400·N + 3600 the span must be 82800.
            Assert.Equal(0, (GameManager.GetInstance().GetCurrentTime() + toMidnight) % 86400);
        }
    }

    [Fact]
    public void ErrorScRunsOnlyTheFailCallback()
    {
        using (TestGame game = TestGame.Start())
        {
            JsonValue ok = null, fail = null;
            // The total reward before any sub-task is claimed: refused with sc 3.
            SocketNetCommand command = new SocketNetCommand(NetProtocol.ON_DAILY_RECV, j => ok = j, j => fail = j);
            command.AddField("id", (int)DailyType.total);
            // SendDelay queues the command, so the server has seen nothing when this returns.
            SocketDelayManager.Instance.SendDelay(command);
            Assert.Empty(game.Server.Requests.FindAll(r => (int)r["cmd"] == NetProtocol.ON_DAILY_RECV));
            // 0.3 s is enough to flush the delay and receive the reply.
            Engine.Step(0.3f);
            Assert.Null(ok);
            // A nonzero sc sends the whole reply to the fail callback only.
            Assert.Equal(3, fail.Get("sc").GetInt());
        }
    }

    [Fact]
    public void UnreachableServerReachesTheFailCallback()
    {
        using (TestGame game = TestGame.Start())
        {
            // The server is stopped before sending, so the connection cannot succeed.
            game.Server.Stop();
            JsonValue ok = null, fail = null;
            SocketManager.GetInstance().Send(new SocketNetCommand(NetProtocol.ON_LOAD_DATA, j => ok = j, j => fail = j));
            // The failure is not reported inside Send. It arrives on the next frame.
            Assert.Null(fail);
            Engine.Frame();
            Assert.Null(ok);
            // A network failure is reported with NET_ERROR_SC instead of a server code.
            Assert.Equal(SocketManager.NET_ERROR_SC, fail.Get("sc").GetInt());
        }
    }

    [Fact]
    public void NewDayIsBroadcastAtServerMidnightAndResetsTheDailyTasks()
    {
        // Marking the money task as received lets the test see the reset clear it.
        using (TestGame game = TestGame.Start(d => d["dailyTaskInfo"]["taskInfo"][0]["hasRecv"] = 1))
        {
            int newDays = 0;
            EventNotificationCenter.GetInstance().AddListener("new_day", () => newDays++);
            // Stopping one second short of midnight must not fire the event; two more seconds must
            // fire it exactly once.
            Engine.Step(GameManager.GetInstance().GetTimeSpanOfNextDay() - 1);
            Assert.Equal(0, newDays);
            Engine.Step(2);
            Assert.Equal(1, newDays);
            TaskInfo money = DailyManager.GetDailyTaskInfo().mTaskInfos[DailyType.money];
            // The reset clears the received and complete flags but keeps the target at 500.
            Assert.False(money.mHasRecv);
            Assert.False(money.mCompelete);
            Assert.Equal(500, money.mTargetValue);
        }
    }

    [Fact]
    public void LogoutLoadsThePlayerOfTheNewLoginId()
    {
        using (TestGame game = TestGame.Start())
        {
            // The login id is changed before logout, so the reload must ask the server for the new
            // player.
            SessionManager.GetInstance().SetLoginId("20002");
            HTSceneManager.GetInstance().Logout();
            Engine.Step(0.2f);
            JsonData last = game.Server.Requests[game.Server.Requests.Count - 1];
            Assert.Equal(NetProtocol.ON_LOAD_DATA, (int)last["cmd"]);
            Assert.Equal("20002", (string)last["uid"]);
        }
    }

    [Fact]
    public void ShortItemsShowATipAndSkipTheCallback()
    {
        using (TestGame game = TestGame.Start())
        {
            int runs = 0;
            // Asking for 61 diamonds, one more than the 60 below accepts, fails. With the tip flag
            // set, a WeakTip appears and the callback does not run.
            Assert.False(KnapsackManager.GetInstance().IsItemEnough(KnapsackType.Diamond, 61, true, g => runs++));
            Assert.Equal(0, runs);
            Assert.NotNull(UIManager.GetInstance().GetUIAnchor().GetComponentInChildren<WeakTip>());
            // The KnapsackItem overload runs the callback once when the amount is enough.
            Assert.True(KnapsackManager.GetInstance().IsItemEnough(new KnapsackItem(KnapsackType.Diamond, 60), true, g => runs++));
            Assert.Equal(1, runs);
        }
    }
}
