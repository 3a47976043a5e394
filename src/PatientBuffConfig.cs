using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A patient buff from Resources/Config/PatientBuffConfig.json; factor is its strength (a chance
/// or share in percent, or extra energy).
/// </summary>
public class PatientBuffConfig
{
    static Dictionary<PatientBuffType, PatientBuffConfig> _configs;

    public PatientBuffType type;
    public int factor;

    public static PatientBuffConfig Get(PatientBuffType type)
    {
        if (_configs == null)
        {
            _configs = new Dictionary<PatientBuffType, PatientBuffConfig>();
            foreach (var config in JsonConvert.DeserializeObject<List<PatientBuffConfig>>(Resources.Load<TextAsset>("Config/PatientBuffConfig").text))
            {
                _configs[config.type] = config;
            }
        }
        return _configs[type];
    }
}
