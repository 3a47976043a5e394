/*
 * Opens a panel listing the technologies in the manager's visit info. Create loads the prefab
 * under the UI anchor, and Init sets the title and clones one ScienceVisitItem per entry.
 */
using UnityEngine;

public class ScienceVisitController : MonoBehaviour
{
    public const string OBJ_PATH = "GuiPrefab/Panel_ScienceVisit";

    public UILabel titlalab;
    public GameObject itemTemplate;
    public UIGrid itemGrid;

    public static ScienceVisitController Create()
    {
        var obj = Instantiate(Resources.Load(OBJ_PATH) as GameObject);
        NGUIUtility.SetParent(obj, UIManager.GetInstance().GetUIAnchor());
        var ctlr = obj.GetComponent<ScienceVisitController>();
        ctlr.Init();
        return ctlr;
    }

    public void Init()
    {
        titlalab.text = LanguageManager.GetInstance().GetText("technology_research");
        var info = TechnologyManager.GetInstance().mVisitInfo;
        // Clones are appended without clearing the grid, so each Init call adds a full set.
        foreach (var id in info.configDic.Keys)
        {
            var item = Instantiate(itemTemplate, itemGrid.transform);
            item.SetActive(true);
            var itemCtrl = item.GetComponent<ScienceVisitItem>();
            itemCtrl.Refresh(info.configDic[id]);
        }
        itemGrid.Reposition();
    }

}
