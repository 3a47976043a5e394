using UnityEngine;

/// <summary>
/// Holds the function tips over the fixed buildings, one child per FixBuildingType name.
/// </summary>
public class BuildingFuncTipController : MonoBehaviour
{
    private static BuildingFuncTipController mInstance;

    /// <summary>
    /// The live controller; a bare one (no tips) is made when no view holds one.
    /// </summary>
    public static BuildingFuncTipController instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameObject("BuildingFuncTip").AddComponent<BuildingFuncTipController>();
            }
            return mInstance;
        }
    }

    void Awake()
    {
        mInstance = this;
    }

    public void HideTip(FixBuildingType type)
    {
        Transform tip = transform.Find(type.ToString());
        if (tip != null)
        {
            tip.gameObject.SetActive(false);
        }
    }
}
