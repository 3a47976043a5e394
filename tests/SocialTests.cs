/*
 * Tests account linking and sharing against the TestGame server. Link adds an account entry to the
 * profile before start, Linked searches the server state's accounts for an exact account, type and
 * uid, and Dialog finds the open ConfirmDlg. The second argument to TestGame.Start is the id the
 * SDK's login yields, as the checks on GetThirdId show.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Xunit;

public class SocialTests
{
    static void Link(JsonData data, string account, int type, string uid)
    {
        JsonData entry = new JsonData();
        entry["account"] = account;
        entry["accountType"] = type;
        entry["uid"] = uid;
        data["accounts"].Add(entry);
    }

    static bool Linked(TestGame game, string account, int type, string uid)
    {
        foreach (JsonData a in game.Server.State["accounts"])
        {
            if ((string)a["account"] == account && (int)a["accountType"] == type && (string)a["uid"] == uid)
            {
                return true;
            }
        }
        return false;
    }

    static ConfirmDlg Dialog()
    {
        return UIManager.GetInstance().GetUIAnchor().GetComponentInChildren<ConfirmDlg>();
    }

    [Fact]
    public void LoginWithAnUnlinkedIdBindsIt()
    {
        using (TestGame game = TestGame.Start(null, "fb_new"))
        {
            SocialManager.GetInstance().Login();
            Engine.Step(1);
            // An id with no link is bound to the current uid 10001 with account type 0x66 and kept
            // as the session's third id.
            Assert.True(Linked(game, "fb_new", 0x66, "10001"));
            Assert.Equal("fb_new", (string)game.Server.State["facebookId"]);
            Assert.Equal("fb_new", SessionManager.GetInstance().GetThirdId());
            Assert.Equal(0x66, SessionManager.GetInstance().GetAccountType());
            Assert.True(game.Sdk.IsLogined());
        }
    }

    [Fact]
    public void LoginLinkedToThisUidLoadsTheFriends()
    {
        using (TestGame game = TestGame.Start(d => Link(d, "fb_10001", 0x66, "10001")))
        {
            SocialManager.GetInstance().Login();
            // One step lets the login reply and the friend list arrive.
            Engine.Step(1);
            Dictionary<string, SocialFriendInfo> friends = SocialManager.GetInstance().GetFirends();
            Assert.Equal(15, friends["fb_friend_1"].Level);
            Assert.Equal("Dr. Kim", friends["fb_friend_1"].Name);
            // A friend without a name in the reply keeps a null Name.
            Assert.Null(friends["fb_friend_2"].Name);
            Assert.Equal(2, FriendPanelManager.GetInstance().GetFBFriends().Count);
        }
    }

    [Fact]
    public void LoginLinkedToAnotherUidSwitchesOnConfirm()
    {
        using (TestGame game = TestGame.Start(null, "fb_friend_1"))
        {
            SocialManager.GetInstance().Login();
            Engine.Step(1);
            ConfirmDlg dialog = Dialog();
            // The id is linked to another uid, so a dialog asks whether to switch to it.
            Assert.Equal(LanguageManager.GetInstance().GetText("facebook_find_back"), dialog.messageLabel.text);
            // Confirming makes 20002 the login id, saves it in PlayerPrefs and sends ON_LOAD_DATA
            // for that uid as the last request.
            UIEventListener.Get(dialog.confirmBtn).onClick(dialog.confirmBtn);
            Engine.Step(0.3f);
            Assert.Equal("20002", SessionManager.GetInstance().GetLoginId());
            Assert.Equal("20002", PlayerPrefs.GetString("loginId"));
            JsonData last = game.Server.Requests[game.Server.Requests.Count - 1];
            Assert.Equal(NetProtocol.ON_LOAD_DATA, (int)last["cmd"]);
            Assert.Equal("20002", (string)last["uid"]);
        }
    }

    [Fact]
    public void BindRefusedWith1050ShowsAlreadyBoundAndLogsOut()
    {
        // A blank (whitespace) uid reads as unlinked, so the game binds and the server refuses.
        using (TestGame game = TestGame.Start(d => Link(d, "fb_taken", 0x66, " "), "fb_taken"))
        {
            SocialManager.GetInstance().Login();
            Engine.Step(1);
            // The refused bind shows the already-bound text, logs the SDK out and clears the third
            // id to an empty string.
            Assert.Equal(LanguageManager.GetInstance().GetText("facebook_already_bind"), Dialog().messageLabel.text);
            Assert.False(game.Sdk.IsLogined());
            Assert.Equal(string.Empty, SessionManager.GetInstance().GetThirdId());
        }
    }

    [Fact]
    public void ShareCountRisesOnlyAfterTheReply()
    {
        using (TestGame game = TestGame.Start())
        {
            SocialManager.GetInstance().GetShareReward();
            // The count stays 0 until the reply, which also brings the diamonds to 65.
            Assert.Equal(0, SocialManager.GetInstance().ShareCount);
            Engine.Step(0.3f);
            Assert.Equal(1, SocialManager.GetInstance().ShareCount);
            Assert.Equal(65, KnapsackManager.GetInstance().GetItemNum(KnapsackType.Diamond));
        }
    }

    [Fact]
    public void GameCenterBindStoresTheThirdIdWithType106()
    {
        using (TestGame game = TestGame.Start())
        {
            // Login keeps the id and name; BindAccount then links id g:42 to uid 10001 with type
            // 106.
            GameCenterManager.GetInstance().Login("g:42", "Ann");
            GameCenterManager.GetInstance().BindAccount();
            Engine.Step(0.3f);
            Assert.True(Linked(game, "g:42", 106, "10001"));
            Assert.Equal("g:42", SessionManager.GetInstance().GetThirdId());
            Assert.Equal(106, SessionManager.GetInstance().GetAccountType());
            // The bind request carries no gid key.
            Assert.False(game.Server.Requests[game.Server.Requests.Count - 1].ContainsKey("gid"));
        }
    }
}
