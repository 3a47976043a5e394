/// <summary>
/// Login flow states with implicit values 0 to 14; None is the default.
/// </summary>
public enum LoginState
{
    None,
    Init,
    VersionCheck,
    ServerMaintain,
    LoadServer,
    UnzipBundle,
    SyncBundle,
    SyncDownloadBundle,
    SyncBundleInitialize,
    Login,
    LoginFinish,
    Idle,
    SwitchAccount,
    SyncConfig,
    PlayerLogin
}
