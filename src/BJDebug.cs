/// <summary>
/// The game's log, written to the engine console.
/// </summary>
public static class BJDebug
{
    public static void Log(string message)
    {
        UnityEngine.Debug.Log(message);
    }

    public static void LogWarning(string message)
    {
        UnityEngine.Debug.LogWarning(message);
    }
}
