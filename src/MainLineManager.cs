/*
 * Keeps one lazily created instance with a count per integer key. A key that was never added reads
 * as 0, and each AddMainLineValue call raises its count by one.
 */
using System.Collections.Generic;

/// <summary>
/// Counts main-line progress events per key.
/// </summary>
public class MainLineManager
{
    private static MainLineManager instance;

    private Dictionary<int, int> values = new Dictionary<int, int>();

    public static MainLineManager GetInstance()
    {
        if (instance == null)
        {
            instance = new MainLineManager();
        }
        return instance;
    }

    public void AddMainLineValue(int key)
    {
        // The first call for key 5 stores 1.
        values[key] = GetMainLineValue(key) + 1;
    }

    public int GetMainLineValue(int key)
    {
        int value;
        return values.TryGetValue(key, out value) ? value : 0;
    }
}
