using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Research: the levels of every field from Config/TechnologyConfig, the player's research from
/// the profile (mTechInfo), and a visited friend's research (mVisitInfo, set by FriendManager).
/// One level-up runs at a time; it ends when its time is up or is sped up with diamonds.
/// </summary>
public class TechnologyManager
{
    private static TechnologyManager instance;

    public event Action<int> OnUpgradeEvent;
    public PlayerTechInfo mTechInfo = new PlayerTechInfo(JsonValue.Array());
    public PlayerTechInfo mVisitInfo;
    private Dictionary<ScienceType, List<TechnologyConfig>> configs = new Dictionary<ScienceType, List<TechnologyConfig>>();

    public static TechnologyManager GetInstance()
    {
        if (instance == null)
        {
            instance = new TechnologyManager();
        }
        return instance;
    }

    private TechnologyManager()
    {
        JsonValue list = JsonUtility.Parse(Resources.Load<TextAsset>("Config/TechnologyConfig").text);
        for (int i = 0; i < list.GetLength(); i++)
        {
            TechnologyConfig config = new TechnologyConfig(list.Get(i));
            if (!configs.ContainsKey(config.id))
            {
                configs[config.id] = new List<TechnologyConfig>();
            }
            configs[config.id].Add(config);
        }
    }

    public void InitData(JsonValue profile)
    {
        mTechInfo = new PlayerTechInfo(profile.Get("techInfo"));
    }

    /// <summary>
    /// The config of the field's level, or null past its last level.
    /// </summary>
    public TechnologyConfig GetTechConfig(ScienceType id, int level)
    {
        List<TechnologyConfig> list;
        return configs.TryGetValue(id, out list) ? list.Find(c => c.level == level) : null;
    }

    /// <summary>
    /// The config of the level the player has reached in the field; the callers look up level + 1
    /// for the next research.
    /// </summary>
    public TechnologyConfig GetCurTechConfig(ScienceType id)
    {
        return GetTechConfig(id, mTechInfo.GetInfo(id).level);
    }

    /// <summary>
    /// Every patient the field covers up to and including the level.
    /// </summary>
    public List<int> GetPatientIds(ScienceType id, int level)
    {
        List<int> ids = new List<int>();
        for (int i = 1; i <= level; i++)
        {
            TechnologyConfig config = GetTechConfig(id, i);
            if (config != null)
            {
                ids.AddRange(config.patientIds);
            }
        }
        return ids;
    }

    public bool IsHaveLevelUpInfo()
    {
        return GetRunningInfo() != null;
    }

    /// <summary>
    /// Finishes the level-ups whose time is up and returns the one still running, or null.
    /// </summary>
    private TechInfo GetRunningInfo()
    {
        TechInfo running = null;
        long now = GameManager.GetInstance().GetCurrentTime();
        foreach (TechInfo info in new List<TechInfo>(mTechInfo.configDic.Values))
        {
            if (info.levelUpEndTime > now)
            {
                running = info;
            }
            else if (info.levelUpEndTime > 0)
            {
                mTechInfo.UpdateInfo(info.Id, GetTechConfig(info.Id, info.level + 1));
                if (OnUpgradeEvent != null)
                {
                    OnUpgradeEvent((int)info.Id);
                }
            }
        }
        return running;
    }

    public void OnUpScience(int id)
    {
        SocketNetCommand command = new SocketNetCommand(NetProtocol.UP_SCIENCE, delegate(JsonValue json)
        {
            mTechInfo.GetInfo((ScienceType)id).levelUpEndTime = json.Get("techInfo").Get("levelUpEndTime").GetLong();
            KnapsackManager.GetInstance().ProcessCurrency(json);
            if (OnUpgradeEvent != null)
            {
                OnUpgradeEvent(id);
            }
        }, null);
        command.AddField("id", id);
        SocketDelayManager.Instance.SendDelay(command);
    }

    /// <summary>
    /// Ends the running level-up at once for diamonds. The callback runs after the level is set,
    /// then the tiles hear OnUpgradeEvent.
    /// </summary>
    public void OnSpeedScience(int id, SystemDelegate.VoidDelegate onSuccess)
    {
        SocketNetCommand command = new SocketNetCommand(NetProtocol.SPEED_SCIENCE, delegate(JsonValue json)
        {
            TechInfo info = mTechInfo.GetInfo((ScienceType)id);
            mTechInfo.UpdateInfo(info.Id, GetTechConfig(info.Id, info.level + 1));
            KnapsackManager.GetInstance().ProcessCurrency(json);
            if (onSuccess != null)
            {
                onSuccess();
            }
            if (OnUpgradeEvent != null)
            {
                OnUpgradeEvent(id);
            }
        }, null);
        command.AddField("id", id);
        SocketDelayManager.Instance.SendDelay(command);
    }

    /// <summary>
    /// Sets the research building's tip: the countdown while a level-up runs, else the hint when
    /// a next level is open to research; nothing below the building's open level.
    /// </summary>
    public void ActiveTip()
    {
        TechInfo running = GetRunningInfo();
        TechnologyTipController tip = TechnologyTipController.Instance;
        if (tip == null)
        {
            return;
        }
        int level = PlayerInfo.GetInstance().GetLevel();
        bool open = level >= BuildingManager.GetInstance().GetFixBuilding(FixBuildingType.Science).openLevel_;
        bool canUp = false;
        foreach (ScienceType id in configs.Keys)
        {
            TechnologyConfig next = GetTechConfig(id, mTechInfo.GetInfo(id).level + 1);
            canUp |= next != null && next.unlockLevel <= level;
        }
        tip.ShowCD(open && running != null, open ? running : null);
        tip.Show(open && running == null && canUp);
    }
}
