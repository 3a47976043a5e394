/// <summary>
/// Method ids passed to MobileSDK.InvokeSDKMethod.
/// </summary>
public static class SdkType
{
    public const int GetFBFriends = 1;
    public const int InviteFBFriends = 2;
    public const int FacebookShare = 3;
}
