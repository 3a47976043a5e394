// Stands in for the native sign-in SDK (Facebook / WeChat) behind MobileSDKInterface: it signs in as its
// userId, lists a small friend list, records shares and invites, and answers the game's callback receiver
// (the "MobileSDKCallback" object) on a later frame, as the native layer does.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SignInSdk : MobileSDKInterface
{
    public string userId;
    /// <summary>The friends the SDK lists: [{picture:{data:{url}}, name, id}].</summary>
    public string friendsJson = "[{\"picture\":{\"data\":{\"url\":\"https://img.example/fb_friend_1.png\"}},\"name\":\"Kim\",\"id\":\"fb_friend_1\"},"
        + "{\"picture\":{\"data\":{\"url\":\"https://img.example/fb_friend_2.png\"}},\"name\":\"Sam\",\"id\":\"fb_friend_2\"}]";
    public List<string> Shared = new List<string>();
    public List<string> Invited = new List<string>();
    bool logined;
    SdkAnswers answers;

    public SignInSdk(string userId)
    {
        this.userId = userId;
    }

    public void Init(int sdkType)
    {
    }

    public void Login()
    {
        logined = true;
        Answer("OnLogin", "{\"userId\": \"" + userId + "\"}");
    }

    public void Logout()
    {
        logined = false;
    }

    public bool IsLogined()
    {
        return logined;
    }

    public void InvokeSDKMethod(int sdkType, string content)
    {
        if (sdkType == (int)SdkType.GetFBFriends)
        {
            Answer("OnFriends", friendsJson);
        }
        else if (sdkType == (int)SdkType.FacebookShare)
        {
            // The game has no receiver for a share's answer: it is only recorded.
            Shared.Add(content);
        }
        else if (sdkType == (int)SdkType.InviteFBFriends)
        {
            Invited.Add(content);
        }
    }

    /// <summary>Sends the answer to the receiver on a later frame.</summary>
    void Answer(string method, string json)
    {
        if (answers == null)
        {
            answers = new GameObject("SignInSdk").AddComponent<SdkAnswers>();
        }
        answers.pending.Add(new KeyValuePair<string, string>(method, json));
    }

    public void SetLanguage(string language) { }
    public void SetDebugMode() { }
    public void GoToStore(string extra) { }
    public void UniPay(string content) { }
    public void Pay(string orderId, string itemId) { }
    public void PayConfirm(string orderId, string itemId, double price, string extra) { }
    public void SetScreenOrientation(int orientation) { }
    public void EnterPlatform(string extra) { }
    public void BugReport(string extra) { }
    public void EnterAppBBS(string extra) { }
    public void SwitchAccount() { }
    public void GoURL(string url) { }
    public void RateApp() { }
    public void ConfirmExit(int isExit) { }
    public void Exit() { }
    public void Stat(int sdkType, string content) { }
    public void Share(string content, string imagePath) { }
    public void LoadAppShop(string itemIds) { }
    public string GetPushToken() { return ""; }
    public string GetMacAddress() { return ""; }
    public bool IsOpenWebPay(string content) { return false; }
    public string GetThirdChannel() { return ""; }
}

/// <summary>Delivers the SDK's answers one frame after they were queued.</summary>
public class SdkAnswers : MonoBehaviour
{
    public List<KeyValuePair<string, string>> pending = new List<KeyValuePair<string, string>>();
    List<KeyValuePair<string, string>> due = new List<KeyValuePair<string, string>>();

    void Update()
    {
        List<KeyValuePair<string, string>> now = due;
        due = pending;
        pending = new List<KeyValuePair<string, string>>();
        GameObject receiver = GameObject.Find("MobileSDKCallback");
        foreach (KeyValuePair<string, string> answer in now)
        {
            receiver.SendMessage(answer.Key, answer.Value);
        }
    }
}
