using System.Collections.Generic;
using LitJson;

/// <summary>
/// Text to and from JsonValue.
/// </summary>
public static class JsonUtility
{
    public static string ToString(JsonValue json)
    {
        if (json == null || json.IsNull())
        {
            return "null";
        }
        return json.GetData().ToJson();
    }

    /// <summary>
    /// Blank text gives a null value; malformed text throws LitJson's JsonException.
    /// </summary>
    public static JsonValue Parse(string text)
    {
        if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(text.Trim()))
        {
            return new JsonValue(null);
        }
        return new JsonValue(JsonMapper.ToObject(text));
    }

    public static JsonValue CreateJsonByStrList(List<string> list)
    {
        JsonValue array = JsonValue.Array();
        foreach (string item in list)
        {
            array.Append(new JsonValue(item == null ? null : new JsonData(item)));
        }
        return array;
    }
}
