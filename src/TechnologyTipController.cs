/*
 * Controls the research tip and countdown shown for the science building, using uGUI widgets.
 * Awake wires the speed-up click, reads the building's open level and registers itself as the
 * static Instance. ShowCD sets curInfo, which Update follows every frame. With no info, a player
 * below the open level or a finished countdown, Update defers to the manager's ActiveTip;
 * otherwise it refreshes the time, the progress bar and the diamond price. A speed-up click checks
 * diamonds, then asks the manager to finish research and hides the countdown on success.
 */
using UnityEngine;
using UnityEngine.UI;
using LianMap;

public class TechnologyTipController : MonoBehaviour
{
    public static TechnologyTipController Instance;
    public GameObject tipObj;

    public GameObject upgradeProgress;

    public LianMapCustomClick scienceSpeed;
    public Slider scienceProgress;
    public Text scienceCdCount;
    public Text costCount;
    public AnimationClip clickAnim;
    private int techSpeedUpCostUnit;

    TechInfo curInfo;
    TechnologyConfig curConfig;
    TechnologyConfig UpGradeCfg;

    int unlockLevel;

    void Awake()
    {
        scienceSpeed.clickAnim = clickAnim;
        scienceSpeed.onClick = OnUpgrade;
        var building = BuildingManager.GetInstance().GetFixBuilding(FixBuildingType.Science);
        unlockLevel = building.openLevel_;
        // While the player is visiting a friend, the tip and the countdown start hidden, and Show
        // and ShowCD keep them off.
        if (FriendManager.instance.IsVisiting())
        {
            if (tipObj)
            {
                tipObj.gameObject.SetActive(false);
            }
            if (upgradeProgress)
            {
                ShowCD(false);
            }
        }
            Instance = this;
    }

    public void Show(bool isActive)
    {
        if (FriendManager.instance.IsVisiting())
        {
            isActive = false;
        }
        if (tipObj)
        {
            tipObj.gameObject.SetActive(isActive);
        }
    }

    public void ShowCD(bool isActive, TechInfo info = null)
    {
        if (FriendManager.instance.IsVisiting())
        {
            isActive = false;
            info = null;
        }
        curInfo = info;
        techSpeedUpCostUnit = GlobalConfig.GetInstance().technologySpeedUpMoneyCostUnit;
        if (upgradeProgress)
        {
            upgradeProgress.SetActive(isActive);
        }
    }

    void Update()
    {

        if (curInfo == null || PlayerInfo.GetInstance().GetLevel() < unlockLevel)
        {
            TechnologyManager.GetInstance().ActiveTip();
            return;
        }
        long cd = curInfo.levelUpEndTime - GameManager.GetInstance().GetCurrentTime();
        if (cd <= 0)
        {
            TechnologyManager.GetInstance().ActiveTip();
            return;
        }
        scienceCdCount.text = Timer.GetFormatTime(cd,false);
        curConfig = TechnologyManager.GetInstance().GetCurTechConfig(curInfo.Id);
        UpGradeCfg = TechnologyManager.GetInstance().GetTechConfig(curConfig.id, curConfig.level + 1);
        // The bar shows the remaining share: 30 left of a 120 research time gives 0.25.
        scienceProgress.value = (float)cd / (float)UpGradeCfg.costTime;
        // Rounded up: 61 left with a unit of 60 costs 2 diamonds.
        int diamond = Mathf.CeilToInt((float)cd / (float)techSpeedUpCostUnit);
        costCount.text = diamond.ToString();
    }



    void OnUpgrade()
    {
        int diamond;
        long cd = curInfo.levelUpEndTime - GameManager.GetInstance().GetCurrentTime();
        diamond = Mathf.CeilToInt((float)cd / (float)techSpeedUpCostUnit);
        KnapsackManager.GetInstance().IsItemEnough(KnapsackType.Diamond, diamond, false, (g) => {
            OnUpSpeed();
        });
    }

    void OnUpSpeed(GameObject ob=null)
    {
        long cd = curInfo.levelUpEndTime - GameManager.GetInstance().GetCurrentTime();
        // Requests with under 5 left are dropped.
        if (cd < 5)
        {
            return;
        }
        TechnologyManager.GetInstance().OnSpeedScience((int)curInfo.Id, delegate() { 
            TechnologyManager.GetInstance().mTechInfo.UpdateInfo(curConfig.id, UpGradeCfg);
            ShowCD(false);
        });
		// Added as soon as the request is sent, not in the success callback.
		MainLineManager.GetInstance ().AddMainLineValue ((int)curInfo.Id+1000);
    }
}
