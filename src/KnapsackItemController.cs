using UnityEngine;

/// <summary>
/// Shows one knapsack item: its icon and its count.
/// </summary>
public class KnapsackItemController : MonoBehaviour
{
    public UISprite icon;
    public UILabel numLabel;

    /// <summary>
    /// iconScale above 0 scales the icon; asCost colours the count red while the player has fewer.
    /// </summary>
    public void Refresh(KnapsackItem item, float iconScale = 0, bool asCost = false)
    {
        if (icon != null)
        {
            icon.spriteName = ((int)item.type).ToString();
            if (iconScale > 0)
            {
                icon.transform.localScale = new Vector3(iconScale, iconScale, 1f);
            }
        }
        if (numLabel != null)
        {
            numLabel.text = item.num.ToString();
            bool lacking = asCost && KnapsackManager.GetInstance().GetItemNum(item.type) < item.num;
            numLabel.color = lacking ? new Color(1f, 0f, 0f, 1f) : Color.white;
        }
    }
}
