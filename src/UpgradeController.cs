/*
 * Shows the upgrade panel for one technology. Create loads the prefab under the UI anchor and
 * calls Init, which looks up the next-level config. Init rebuilds one grid from the current
 * level's patient ids. When a next level exists, it fills the other grid from that level's patient
 * ids and shows its first cost and research time; at the top level the upgrade section is hidden.
 * The upgrade button checks the unlock level, then whether any research is already running, then
 * the cost, and shows a tip and stops at the first failure.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradeController : MonoBehaviour
{
    public const string OBJ_PATH = "GuiPrefab/Panel_ScienceUpgrade";
    public UILabel titleNameLab;
    public UILabel timeLab;
    public UILabel unlockLab;
    public UILabel canunlockLab;
    public UILabel upgradeLab;
    public GameObject template;
    public UIGrid itemGrid;

    public GameObject newTemple;
    public UIGrid newitemGrid;
    public GameObject upgrade;
    public GameObject upgradeBtn;
    //升级消耗
    public KnapsackItemController costItem;
    TechnologyConfig curConfig;
    TechnologyConfig upGradeCfg;

    public static UpgradeController Create(TechnologyConfig config)
    {
        var obj = Instantiate(Resources.Load(OBJ_PATH) as GameObject);
        NGUIUtility.SetParent(obj, UIManager.GetInstance().GetUIAnchor());
        var ctlr = obj.GetComponent<UpgradeController>();
        ctlr.Init(config);
        return ctlr;
    }
    void Awake()
    {
        unlockLab.text = LanguageManager.GetInstance().GetText("science_unlock_ill");
        canunlockLab.text = LanguageManager.GetInstance().GetText("science_can_unlock_ill");
        upgradeLab.text = LanguageManager.GetInstance().GetText("society_upgrade_tips");
        // Awake runs on Instantiate, so these labels and the button handler are set before Create
        // calls Init.
        UIEventListener.Get(upgradeBtn).onClick =OnUpgradeClick;
    }

    public void Init(TechnologyConfig config)
    {
        curConfig = config;
        titleNameLab.text = GlobalFormat.GetScienceName((int)curConfig.id);
        unlockLab.text = LanguageManager.GetInstance().GetText("science_unlock_ill");
        canunlockLab.text = LanguageManager.GetInstance().GetText("science_can_unlock_ill");
        // Null at the top level, which hides the upgrade section below.
        upGradeCfg = TechnologyManager.GetInstance().GetTechConfig(config.id, config.level+1);

        // Both grids are emptied first, so a repeated Init does not stack entries.
        NGUITools.DestroyChildren(itemGrid.transform);
        NGUITools.DestroyChildren(newitemGrid.transform);
        List<int> patientIds = TechnologyManager.GetInstance().GetPatientIds(curConfig.id, curConfig.level);
        for (int i = 0, length = patientIds.Count; i < length; i++)
        {
            GameObject go = GameObject.Instantiate(template,itemGrid.transform);
            go.SetActive(true);
            go.GetComponent<ScienceDisaseaItem>().Refresh(patientIds[i]);
        }
        if (upGradeCfg != null)
        {
            upgrade.SetActive(true);
            // Only the first cost entry is displayed.
            costItem.Refresh(upGradeCfg.costInfo.GetCostItems()[0], 0.00f, true);
            // Shows the next level's full research time, not a countdown.
            timeLab.text = Timer.GetFormatTime(upGradeCfg.costTime,false);
            for (int i= 0, length=upGradeCfg.patientIds.Count;i<length;i++)
            {
                GameObject go = GameObject.Instantiate(newTemple, newitemGrid.transform);
                go.SetActive(true);
                go.GetComponent<ScienceDisaseaItem>().Refresh(upGradeCfg.patientIds[i]);
            }
        }
        else
        {
            upgrade.SetActive(false);
        }
        itemGrid.Reposition();
        newitemGrid.Reposition();


    }

    void OnUpgradeClick(GameObject go)
    {
        if (upGradeCfg.unlockLevel > PlayerInfo.GetInstance().GetLevel())
        {
            WeakTip.CreateTip(string.Format(LanguageManager.GetInstance().GetText("science_unlock_level"), upGradeCfg.unlockLevel));
            return;
        }
        if (TechnologyManager.GetInstance().IsHaveLevelUpInfo())
        {
            WeakTip.CreateTip(LanguageManager.GetInstance().GetText("science_level_up_tips"));
            return;
        }
        // When the cost check returns true, the panel closes; the research itself starts from the
        // callback passed in.
        if (KnapsackManager.GetInstance().IsCostInfoEnough(upGradeCfg.costInfo, true, (g) =>
        {
            TechnologyManager.GetInstance().OnUpScience((int)curConfig.id);
        }))

        {
            gameObject.GetComponent<UIComponent>().End();
        }


    }
}
