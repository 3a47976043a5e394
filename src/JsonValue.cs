/*
 * Wraps a LitJson JsonData that may be null, and reads of absent keys, out-of-range indexes or
 * values of another type give defaults rather than exceptions. Every getter tests the type flags
 * before it casts. Add and Append give a null wrapper an object or array type on its first write,
 * and ToString goes through JsonUtility.ToString.
 */
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The project's JSON value, a thin wrapper over LitJson's JsonData. A missing key or index reads
/// as a null value: GetInt 0, GetString "", GetLength 0.
/// </summary>
public class JsonValue
{
    private JsonData data;

    public JsonValue(JsonData data)
    {
        this.data = data;
    }

    public JsonData GetData()
    {
        return data;
    }

    public static JsonValue Object()
    {
        JsonData d = new JsonData();
        d.SetJsonType(JsonType.Object);
        return new JsonValue(d);
    }

    public static JsonValue Array()
    {
        JsonData d = new JsonData();
        d.SetJsonType(JsonType.Array);
        return new JsonValue(d);
    }

    public JsonValue Get(string key)
    {
        return new JsonValue(HasKey(key) ? data[key] : null);
    }

    public JsonValue Get(int index)
    {
        // Only arrays are indexed, so an object or an out-of-range index gives a null value.
        bool ok = data != null && data.IsArray && index >= 0 && index < data.Count;
        return new JsonValue(ok ? data[index] : null);
    }

    public int GetInt()
    {
        // Truncates to 32 bits, so values outside int range wrap: 4294967297 gives 1.
        return (int)GetLong();
    }

    public long GetLong()
    {
        if (data == null)
        {
            return 0;
        }
        if (data.IsInt)
        {
            return (int)data;
        }
        if (data.IsLong)
        {
            return (long)data;
        }
        // A double is cut toward zero: 2.9 gives 2 and -2.9 gives -2.
        if (data.IsDouble)
        {
            return (long)(double)data;
        }
        if (data.IsBoolean)
        {
            return (bool)data ? 1 : 0;
        }
        // Whole-number text parses, so "42" gives 42, while "4.5", "abc", arrays and objects give
        // 0.
        long value;
        return data.IsString && long.TryParse((string)data, out value) ? value : 0;
    }

    public string GetString()
    {
        if (data == null)
        {
            return string.Empty;
        }
        if (data.IsString)
        {
            return (string)data;
        }
        // A non-string value comes back as its JSON text, so the number 5 gives "5".
        return data.ToJson();
    }

    public int GetLength()
    {
        return data != null && (data.IsArray || data.IsObject) ? data.Count : 0;
    }

    public bool IsNull()
    {
        return data == null;
    }

    public bool HasKey(string key)
    {
        return data != null && data.IsObject && data.ContainsKey(key);
    }

    public List<string> GetKeys()
    {
        return data != null && data.IsObject ? new List<string>(data.Keys) : new List<string>();
    }

    public void Add(string key, string value)
    {
        Set(key, value == null ? null : new JsonData(value));
    }

    public void Add(string key, int value)
    {
        Set(key, new JsonData(value));
    }

    public void Add(string key, long value)
    {
        Set(key, new JsonData(value));
    }

    public void Add(string key, JsonValue value)
    {
        Set(key, value == null ? null : value.data);
    }

    public void Append(JsonValue value)
    {
        // The first Append on a null value makes it an array, so Array() is not needed beforehand.
        if (data == null)
        {
            data = new JsonData();
            data.SetJsonType(JsonType.Array);
        }
        data.Add(value == null ? null : value.data);
    }

    private void Set(string key, JsonData value)
    {
        if (data == null)
        {
            data = new JsonData();
            data.SetJsonType(JsonType.Object);
        }
        // An existing key is overwritten, not duplicated.
        data[key] = value;
    }

    public override string ToString()
    {
        return JsonUtility.ToString(this);
    }
}
