using System.Collections.Generic;
using LianMap;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// A kind of patient from Resources/Config/PatientConfig.json: the rooms it goes through
/// (buildIds, one step each), the cure process it needs (value) and, for the special ones, the
/// seconds between their fits (actionTime).
/// </summary>
public class PatientConfig
{
    static Dictionary<LianMapObjType, PatientConfig> _configs;

    public LianMapObjType id;
    public string name;
    public List<LianMapObjType> buildIds;
    public int value;
    public int actionTime;

    public static PatientConfig Get(LianMapObjType id)
    {
        if (_configs == null)
        {
            _configs = new Dictionary<LianMapObjType, PatientConfig>();
            foreach (var config in JsonConvert.DeserializeObject<List<PatientConfig>>(Resources.Load<TextAsset>("Config/PatientConfig").text))
            {
                _configs[config.id] = config;
            }
        }
        return _configs[id];
    }
}
