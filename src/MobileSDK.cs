using UnityEngine;

/// <summary>
/// Static facade over the platform's MobileSDKInterface, which the platform layer hands in with
/// SetInterface. The SDK answers through the MobileSDKCallback object this facade creates.
/// </summary>
public static class MobileSDK
{
    private static MobileSDKInterface sdk;

    public static void SetInterface(MobileSDKInterface value)
    {
        sdk = value;
    }

    public static void InitSDK(int sdkType)
    {
        if (Ready())
        {
            sdk.Init(sdkType);
        }
    }

    public static void Login()
    {
        if (Ready())
        {
            sdk.Login();
        }
    }

    public static void Logout()
    {
        if (Ready())
        {
            sdk.Logout();
        }
    }

    public static void InvokeSDKMethod(int sdkType, string content)
    {
        if (Ready())
        {
            sdk.InvokeSDKMethod(sdkType, content);
        }
    }

    private static bool Ready()
    {
        if (GameObject.Find(MobileSDKCallback.OBJECT_NAME) == null)
        {
            new GameObject(MobileSDKCallback.OBJECT_NAME).AddComponent<MobileSDKCallback>();
        }
        if (sdk == null)
        {
            BJDebug.LogWarning("[MobileSDK] no SDK interface was set");
        }
        return sdk != null;
    }
}
