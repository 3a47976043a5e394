/*
 * Builds the research-field info view from its prefab under the UI anchor and fills its title,
 * level and description labels from one level's config; Create is the only entry point and hands
 * back the new controller.
 */
using UnityEngine;

/// <summary>
/// A small view about one research field: its name, level and what it does.
/// </summary>
public class ScienceInfoController : MonoBehaviour
{
    public const string OBJ_PATH = "GuiPrefab/Panel_ScienceInfo";
    public UILabel titleLab;
    public UILabel levelLab;
    public UILabel descLab;

    public static ScienceInfoController Create(TechnologyConfig config)
    {
        var obj = Instantiate(Resources.Load(OBJ_PATH) as GameObject);
        NGUIUtility.SetParent(obj, UIManager.GetInstance().GetUIAnchor());
        var ctlr = obj.GetComponent<ScienceInfoController>();
        ctlr.titleLab.text = GlobalFormat.GetScienceName((int)config.id);
        // The localized format gets the level as {0}, so a config at level 3 shows that format
        // filled with 3.
        ctlr.levelLab.text = string.Format(LanguageManager.GetInstance().GetText("xxlevel_format"), config.level);
        ctlr.descLab.text = LanguageManager.GetInstance().GetText("science_desc_" + (int)config.id);
        return ctlr;
    }
}
