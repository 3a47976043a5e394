//在Native代码中 MobileSDK设置多平台的接口
public interface MobileSDKInterface
{
    /// <summary>
    /// MobileSDK forwards Init, Login, Logout and InvokeSDKMethod only after it has created its
    /// callback object and an implementation has been set; otherwise it logs a warning and skips
    /// the call.
    /// </summary>
    void Init(int sdkType);
    void SetLanguage(string language);
    void InvokeSDKMethod(int sdkType, string content);

    /// <summary>
    /// The login result comes back as JSON through MobileSDKCallback.OnLogin, which passes it to
    /// SocialManager.
    /// </summary>
    void Login();
    void Logout();
    bool IsLogined();
    void SetDebugMode();
    
    void GoToStore(string extra);
    void UniPay(string content);
    void Pay(string orderId, string itemId);
    void PayConfirm(string orderId, string itemId, double price, string extra);

    void SetScreenOrientation(int orientation);
    void EnterPlatform(string extra);
    void BugReport(string extra);
    void EnterAppBBS(string extra);
    void SwitchAccount();
    void GoURL(string url);

    void RateApp();

    void ConfirmExit(int isExit);
    void Exit();

    void Stat(int sdkType, string content);

    void Share(string content, string imagePath);

    void LoadAppShop(string itemIds);

    //external push message interface
    string GetPushToken();

    string GetMacAddress();

    bool IsOpenWebPay(string content);

    string GetThirdChannel();
}
