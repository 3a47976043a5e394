/*
 * Drives one technology tile in the science list. Awake wires the tile and info-button clicks and
 * subscribes OnUpgrade to the technology manager, which OnDestroy undoes. Refrash binds a level
 * config and looks up the next level as UpGradeCfg. It hides the tile while the player is below
 * the unlock level, and otherwise restarts the ClipPanel coroutine. That coroutine reads the
 * research end time, moves the progress mask and countdown each second and keeps isUpgrade true
 * while time remains. OnUpgradeClick branches on that flag: a diamond speed-up while researching,
 * otherwise the upgrade panel.
 */
using UnityEngine;
using System.Collections;
using LianMap;

public class ScienceItemController : MonoBehaviour {

    public Transform blueCover;//进度条
    public Transform blackCocer;//黑罩
    public UISprite blueCoverBg;
    public UILabel iconNameLab;
    public UILabel clearHintLab;
    public Transform clearHintTrm;
    public KnapsackItemController costItem;
    public GameObject infoBtn;
    public UISprite spriteIcon;
    public UILabel cdTimeLab;
    public GameObject tips;
    public TechnologyConfig _Config;
    private TechnologyConfig UpGradeCfg;
    private bool isUpgrade = false;
    private int techSpeedUpCostUnit;
    private long cdTime;
   void Awake()
   {
       // A null config makes OnUpgrade ignore manager events until the first Refrash.
       _Config = null;
       UIEventListener.Get(gameObject).onClick = OnUpgradeClick;
       UIEventListener.Get(infoBtn).onClick = OnInfoClick;
	   TechnologyManager.GetInstance().OnUpgradeEvent += OnUpgrade;
       blueCover.gameObject.SetActive(false);
       blackCocer.gameObject.SetActive(true);
       tips.SetActive(false);
       costItem.gameObject.SetActive(false);
       clearHintTrm.gameObject.SetActive(false);
       techSpeedUpCostUnit = GlobalConfig.GetInstance().technologySpeedUpMoneyCostUnit;
      

   }

   public void Refrash(TechnologyConfig config)
   {
       _Config = config;
       spriteIcon.spriteName = ((int)_Config.id).ToString();
       spriteIcon.MakePixelPerfect();
       // Null when there is no next level; the cost and tips widgets then stay hidden.
       UpGradeCfg = TechnologyManager.GetInstance().GetTechConfig(config.id, config.level + 1);
       iconNameLab.text = GlobalFormat.GetScienceName((int)_Config.id);
       if (PlayerInfo.GetInstance().GetLevel() >= _Config.unlockLevel)
       {
           blackCocer.gameObject.SetActive(false);
           tips.SetActive(true);
           costItem.gameObject.SetActive(true);
           if (UpGradeCfg != null && UpGradeCfg.costInfo.GetCostItems().Count > 0)
           {
               clearHintLab.text = string.Format(LanguageManager.GetInstance().GetText("science_unlock_tip"), UpGradeCfg.unlockLevel);
               if (PlayerInfo.GetInstance().GetLevel() < UpGradeCfg.unlockLevel)
               {
                   clearHintLab.gameObject.SetActive(true);
                   costItem.gameObject.SetActive(false);
                   tips.SetActive(false);
               }
               else
               {
                   clearHintLab.gameObject.SetActive(false);
                   costItem.gameObject.SetActive(true);
                   tips.SetActive(true);
               }
               // Only the first cost entry is shown.
               costItem.Refresh(UpGradeCfg.costInfo.GetCostItems()[0]);
           }
           else
           {
               clearHintTrm.gameObject.SetActive(false);
               costItem.gameObject.SetActive(false);
               tips.SetActive(false);
           }
           // Started even with no research running. The coroutine runs synchronously up to its
           // first yield, so with no time left it finishes at once, and its closing block resets
           // the cost, tips and hint visibility set above.
           OnStartUpgrade();
       }
       else
       {
           gameObject.SetActive(false);
       }
   }
    //详情
   void OnInfoClick(GameObject go)
   {
       ScienceInfoController.Create(_Config);
   }

    //调升级界面
   void OnUpgradeClick(GameObject go)
   {
       if(isUpgrade)
       {
           // The price rounds up per started unit: 125 left with a unit of 60 gives 3 diamonds.
           int diamond = Mathf.CeilToInt(cdTime * 1f / techSpeedUpCostUnit);
           KnapsackItem costItem = new KnapsackItem(KnapsackType.Diamond, diamond);
           BasicWidgetFactory.GetInstance().CreateConfirmDlg((g) => {
               KnapsackManager.GetInstance().IsItemEnough(costItem, true, OnSpeedUp);
           }, null, string.Format(LanguageManager.GetInstance().GetText("science_speed_tips"), GlobalFormat.GetSplash(diamond.ToString(), GlobalFormat.GetKnapName((int)KnapsackType.Diamond))));
       }
       else
       {
           if (UpGradeCfg != null && PlayerInfo.GetInstance().GetLevel() < UpGradeCfg.unlockLevel)
           {
               // Clears the toggle so a locked tile does not stay selected.
               gameObject.GetComponent<UIToggle> ().value = false;
               return;
           }
           UpgradeController.Create(_Config);
       }
   }

   public void OnSpeedUp(GameObject go)
   {
   	    // Here the price rounds down: 125 left with a unit of 60 gives 2.
   	    int diamond = Mathf.FloorToInt(cdTime * 1f / techSpeedUpCostUnit);
		if (!KnapsackManager.GetInstance ().IsItemEnough (new KnapsackItem (KnapsackType.Diamond, diamond), true, (g) => {
           TechnologyManager.GetInstance().OnSpeedScience((int)_Config.id, OnSpeedSuccess);
        })) {
			return;
		}
   }

   void OnSpeedSuccess()
   {
       if (this.gameObject != null)
       {
           TechnologyManager.GetInstance().mTechInfo.UpdateInfo(_Config.id, UpGradeCfg);
           Refrash(TechnologyManager.GetInstance().GetCurTechConfig(_Config.id));
		   // The main-line key is the technology id plus 1000, so id 3 gives 1003.
		   MainLineManager.GetInstance().AddMainLineValue ((int)_Config.id+1000);
           isUpgrade = false;
       }
   }

   public void OnUpgrade(int id)
   {
       if (_Config != null)
       {
           if (id == (int)_Config.id)
           {
               Refrash( TechnologyManager.GetInstance().GetCurTechConfig(_Config.id));
           }
       }
   }

   void OnStartUpgrade()
   {
       blueCover.gameObject.SetActive(true);
       // One countdown at a time: an earlier one would keep its old end time.
       StopAllCoroutines();
       StartCoroutine( ClipPanel());
   }

   IEnumerator ClipPanel()
   {
       UIPanel panel = blueCover.GetComponent<UIPanel>();
       panel.clipOffset = Vector2.zero;
       long totalTime = TechnologyManager.GetInstance().mTechInfo.GetCdTime(_Config.id);
       cdTime = totalTime - GameManager.GetInstance().GetCurrentTime();
       costItem.gameObject.SetActive(false);
       tips.SetActive(false);
       clearHintLab.gameObject.SetActive(false);
       while (cdTime > 0)
       {
           isUpgrade = true;
           // The mask moves down by the elapsed share of the research time: with costTime 100, 25
           // left and a height of 200, the offset is -150.
           panel.clipOffset = new Vector2(panel.clipOffset.x, -(1-(float)cdTime/(float)UpGradeCfg.costTime) * blueCoverBg.height);
           cdTime = totalTime - GameManager.GetInstance().GetCurrentTime();
           cdTimeLab.text = Timer.GetFormatTime(cdTime,true);
           // The mask, the label and cdTime update once a second, so the speed-up price uses a
           // value up to a second old.
           yield return new WaitForSeconds(1);
       }
       isUpgrade = false;
       blueCover.gameObject.SetActive(false);
       if (UpGradeCfg != null && PlayerInfo.GetInstance().GetLevel() < UpGradeCfg.unlockLevel)
       {
           clearHintLab.gameObject.SetActive(true);
           costItem.gameObject.SetActive(false);
           tips.SetActive(false);
       }
       else
       {
           clearHintLab.gameObject.SetActive(false);
           // At the top level there is no next config, so the cost and tips stay off.
           costItem.gameObject.SetActive(UpGradeCfg != null);
           tips.SetActive(UpGradeCfg != null);
       }
   }



    void OnDestroy()
   {
	   // Matches the subscription in Awake, so the manager stops calling a destroyed tile.
	   TechnologyManager.GetInstance().OnUpgradeEvent -= OnUpgrade;
   }
}
