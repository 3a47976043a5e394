using System;
using System.Collections.Generic;

/// <summary>
/// The player's runes, from the profile's "runes" ([{id, type: GoodsEffectType name}]).
/// </summary>
public class RuneManager
{
    public static readonly RuneManager instance = new RuneManager();

    readonly Dictionary<GoodsEffectType, RuneInfo> _runes = new Dictionary<GoodsEffectType, RuneInfo>();

    public void InitData(JsonValue profile)
    {
        _runes.Clear();
        var runes = profile.Get("runes");
        for (var i = 0; i < runes.GetLength(); i++)
        {
            var rune = new RuneInfo();
            rune.type = (GoodsEffectType)Enum.Parse(typeof(GoodsEffectType), runes.Get(i).Get("type").GetString());
            rune.config = RuneConfig.Get(runes.Get(i).Get("id").GetInt());
            _runes[rune.type] = rune;
        }
    }

    public bool HasRune(GoodsEffectType type)
    {
        return _runes.ContainsKey(type);
    }

    /// <summary>
    /// The rune of that type, or null when the player has none.
    /// </summary>
    public RuneInfo GetRune(GoodsEffectType type)
    {
        RuneInfo rune;
        _runes.TryGetValue(type, out rune);
        return rune;
    }
}
