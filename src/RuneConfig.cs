/*
 * Loads every rune from the JSON config on the first Get and keeps them by id; an entry with a
 * repeated id replaces the earlier one.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A rune from Resources/Config/RuneConfig.json: effectValue is the factor it applies.
/// </summary>
public class RuneConfig
{
    static Dictionary<int, RuneConfig> _configs;

    public int id;
    public float effectValue;

    public static RuneConfig Get(int id)
    {
        if (_configs == null)
        {
            _configs = new Dictionary<int, RuneConfig>();
            foreach (var config in JsonConvert.DeserializeObject<List<RuneConfig>>(Resources.Load<TextAsset>("Config/RuneConfig").text))
            {
                _configs[config.id] = config;
            }
        }
        // An id missing from the file throws KeyNotFoundException.
        return _configs[id];
    }
}
