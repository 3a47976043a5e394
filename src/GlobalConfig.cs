using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Game-wide values from Resources/Config/GlobalConfig.json.
/// </summary>
public class GlobalConfig
{
    private const string CONFIG_PATH = "Config/GlobalConfig";

    private static GlobalConfig instance;

    /// <summary>Energy a clerk spends on each cure step.</summary>
    public int energyDownPerPatientCure;
    /// <summary>Percent chance that a burning patient dies.</summary>
    public int patientBeFireDead;
    /// <summary>Seconds of research that one diamond speeds up.</summary>
    public int technologySpeedUpMoneyCostUnit;
    public int warehouseMaxCapacity;
    /// <summary>Image url format; {0} is the image's file name.</summary>
    public string fbImageUrlFormat;
    public string fbShareLinkUrl;

    public static GlobalConfig GetInstance()
    {
        if (instance == null)
        {
            instance = new GlobalConfig();
            JsonConvert.PopulateObject(Resources.Load<TextAsset>(CONFIG_PATH).text, instance);
        }
        return instance;
    }
}
