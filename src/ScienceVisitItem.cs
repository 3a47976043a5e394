/*
 * Fills one row of the visit list with a technology's name, icon and level.
 */
using UnityEngine;

public class ScienceVisitItem : MonoBehaviour
{
    public UILabel disName;
    public UILabel level;
    public UISprite icon;

    public void Refresh(TechInfo info)
    {
        disName.text = GlobalFormat.GetScienceName((int)info.Id);
        icon.spriteName = ((int)info.Id).ToString();
        icon.MakePixelPerfect();
        // Shrinks the native-size icon to 35%.
        icon.transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
        level.text = string.Format(LanguageManager.GetInstance().GetText("xxlevel_format"), info.level);
    }
}
