/// <summary>
/// Names and small text patterns from the text table.
/// </summary>
public static class GlobalFormat
{
    /// <summary>
    /// The building's name (fixed buildings have negative ids); highlight colours it with NGUI markup.
    /// </summary>
    public static string GetBuildingName(int buildingId, bool highlight)
    {
        string name = GetText("building_name_" + buildingId);
        return highlight ? "[ffcc00]" + name + "[-]" : name;
    }

    public static string GetScienceName(int scienceId)
    {
        return GetText("science_name_" + scienceId);
    }

    public static string GetKnapName(int knapId)
    {
        return GetText("knap_name_" + knapId);
    }

    /// <summary>
    /// Joins two parts, e.g. an amount and its item: "20 Diamonds".
    /// </summary>
    public static string GetSplash(string left, string right)
    {
        return string.Format(GetText("format_splash"), left, right);
    }

    /// <summary>
    /// A label and its value: "Refresh: 01:00:00".
    /// </summary>
    public static string GetColon(string left, string right)
    {
        return string.Format(GetText("format_colon"), left, right);
    }

    /// <summary>
    /// Progress against a target: "3/5".
    /// </summary>
    public static string GetComparison(string cur, string target)
    {
        return string.Format(GetText("format_comparison"), cur, target);
    }

    static string GetText(string key)
    {
        return LanguageManager.GetInstance().GetText(key);
    }
}
