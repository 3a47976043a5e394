using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Building kinds and fixed buildings from config, and the player's building warehouse.
/// </summary>
public class BuildingManager
{
    private const string CONFIG_PATH = "Config/BuildingConfig";

    private static BuildingManager instance;

    Dictionary<int, BuildingConfig> mBuildingConfigs;
    Dictionary<FixBuildingType, FixBuildingConfig> mFixBuildings;
    /// <summary>The diamonds one more slot costs, indexed by the current size (the last entry beyond).</summary>
    int[] mWarehousePlusCost;

    List<BuildingInfo> mWarehouse = new List<BuildingInfo>();

    public int warehouseSize { get; private set; }

    public static BuildingManager GetInstance()
    {
        if (instance == null)
        {
            instance = new BuildingManager();
            instance.LoadConfig();
        }
        return instance;
    }

    void LoadConfig()
    {
        JObject root = JObject.Parse(Resources.Load<TextAsset>(CONFIG_PATH).text);
        mBuildingConfigs = new Dictionary<int, BuildingConfig>();
        foreach (BuildingConfig config in root["buildings"].ToObject<List<BuildingConfig>>())
        {
            mBuildingConfigs[config.id] = config;
        }
        mFixBuildings = new Dictionary<FixBuildingType, FixBuildingConfig>();
        foreach (FixBuildingConfig config in root["fixBuildings"].ToObject<List<FixBuildingConfig>>())
        {
            mFixBuildings[config.type] = config;
        }
        mWarehousePlusCost = root["warehousePlusCost"].ToObject<int[]>();
    }

    /// <summary>
    /// Reads the warehouse size and the stored buildings ({uid, id}) from the profile.
    /// </summary>
    public void InitData(JsonValue profile)
    {
        warehouseSize = profile.Get("warehouseSize").GetInt();
        mWarehouse.Clear();
        JsonValue stored = profile.Get("warehouse");
        for (int i = 0; i < stored.GetLength(); i++)
        {
            int id = stored.Get(i).Get("id").GetInt();
            mWarehouse.Add(new BuildingInfo(stored.Get(i).Get("uid").GetInt(), GetBuildingConfig(id)));
        }
    }

    public BuildingConfig GetBuildingConfig(int id)
    {
        BuildingConfig config;
        return mBuildingConfigs.TryGetValue(id, out config) ? config : null;
    }

    public FixBuildingConfig GetFixBuilding(FixBuildingType type)
    {
        FixBuildingConfig config;
        return mFixBuildings.TryGetValue(type, out config) ? config : null;
    }

    /// <summary>
    /// The stored buildings grouped by kind, the groups in the order their kind was first stored.
    /// </summary>
    public List<List<BuildingInfo>> GetWarehouseContent()
    {
        List<List<BuildingInfo>> groups = new List<List<BuildingInfo>>();
        Dictionary<int, List<BuildingInfo>> byId = new Dictionary<int, List<BuildingInfo>>();
        foreach (BuildingInfo info in mWarehouse)
        {
            List<BuildingInfo> group;
            if (!byId.TryGetValue(info.config.id, out group))
            {
                group = new List<BuildingInfo>();
                byId[info.config.id] = group;
                groups.Add(group);
            }
            group.Add(info);
        }
        return groups;
    }

    public int GetCurrentWarehousePlusCost()
    {
        return mWarehousePlusCost[Math.Min(warehouseSize, mWarehousePlusCost.Length - 1)];
    }

    /// <summary>
    /// Buys one more warehouse slot; the reply holds the new size and the currency totals.
    /// </summary>
    public void OnWarehouseSizePlus(SystemDelegate.VoidDelegate onDone)
    {
        SocketNetCommand command = new SocketNetCommand(NetProtocol.PLUS_BUILDING_WAREHOUSE, delegate(JsonValue json)
        {
            warehouseSize = json.Get("warehouseSize").GetInt();
            KnapsackManager.GetInstance().ProcessCurrency(json);
            if (onDone != null)
            {
                onDone();
            }
        }, OnFail);
        SocketDelayManager.Instance.SendDelay(command);
    }

    /// <summary>
    /// Takes a stored building out of the warehouse once the server confirms.
    /// </summary>
    public void RecoverWareHouseBuilding(BuildingInfo info)
    {
        SocketNetCommand command = new SocketNetCommand(NetProtocol.RECOVER_BUILDING, delegate(JsonValue json)
        {
            mWarehouse.Remove(info);
        }, OnFail);
        command.AddField("uid", info.uid);
        SocketDelayManager.Instance.SendDelay(command);
    }

    void OnFail(JsonValue json)
    {
        WeakTip.CreateTip(LanguageManager.GetInstance().GetText("server_sc_" + json.Get("sc").GetInt()));
    }
}
