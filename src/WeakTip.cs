/*
 * Shows a message in a tip made under the UI anchor, then destroys the tip once its own time count
 * reaches two seconds.
 */
using UnityEngine;

/// <summary>
/// A short message over the UI that goes away by itself.
/// </summary>
public class WeakTip : MonoBehaviour
{
    private const string PREFAB_PATH = "GuiPrefab/WeakTip";
    private const float SHOW_TIME = 2f;

    public UILabel mLabel;

    float mElapsed;

    public static WeakTip CreateTip(string message)
    {
        GameObject go = Object.Instantiate(Resources.Load(PREFAB_PATH)) as GameObject;
        NGUIUtility.SetParent(go, UIManager.GetInstance().GetUIAnchor());
        WeakTip tip = go.GetComponent<WeakTip>();
        tip.mLabel.text = message;
        return tip;
    }

    void Update()
    {
        // Time.deltaTime is scaled, so a time scale of 0 keeps the tip up indefinitely.
        mElapsed += Time.deltaTime;
        if (mElapsed >= SHOW_TIME)
        {
            Destroy(gameObject);
        }
    }
}
