/*
 * Shows the warehouse panel as a grid of slots, one per unit of capacity. Create loads the prefab
 * under the UI anchor and runs _Init. _InitDynamicPart then fills the grid from the building
 * manager's grouped content, and adds a trailing plus slot while capacity is below the configured
 * maximum. Slot controllers are pooled in _itemCache and reused on every rebuild, and any surplus
 * ones are hidden. OnPlus hands _InitDynamicPart to the manager as a callback, so the grid is
 * rebuilt after the warehouse is enlarged.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BuildWarehouseController : MonoBehaviour
{
    public UILabel titleLabel;
    public UILabel remainLabel;
    public GameObject preItem;
    public UIGrid itemGrid;

    public const string GUI_PATH = "GuiPrefab/Panel_BuildWarehouse";

    /// <summary>
    /// Counts the pooled items the current rebuild has handed out. It is reset to 0 when a rebuild
    /// starts, and items from this index on are hidden when it ends.
    /// </summary>
    int _cacheIndex = 0;
    List<BuildWarehouseItemController> _itemCache = new List<BuildWarehouseItemController>();


    public static BuildWarehouseController Create()
    {
        GameObject tObj = GameObject.Instantiate(Resources.Load(GUI_PATH)) as GameObject;
        NGUIUtility.SetParent(tObj, UIManager.GetInstance().GetUIAnchor());
        BuildWarehouseController ctrl = tObj.GetComponent<BuildWarehouseController>();
        ctrl._Init();
        return ctrl;
    }

    public void OnClose()
    {
        GetComponent<UIComponent>().End();
    }
    
    public void OnPlus()
    {
        // The slot controller calls this only after its diamond check passes.
        BuildingManager.GetInstance().OnWarehouseSizePlus(_InitDynamicPart);
    }


    void _Init()
    {
        _InitStaticPart();
        _BindEvent();
        _InitDynamicPart();
    }
    void _InitStaticPart()
    {
        titleLabel.text = LanguageManager.GetInstance().GetText("warehouse_label");
    }
    void _BindEvent()
    {

    }

    void _InitDynamicPart()
    {
        _cacheIndex = 0;
        List<List<BuildingInfo>> contentInfo = BuildingManager.GetInstance().GetWarehouseContent();
        int warehouseCapacity = BuildingManager.GetInstance().warehouseSize;
        for (int i = 0; i < warehouseCapacity; i++)
        {
            if (i < contentInfo.Count)
            {
                // Each group is shown by its first building, with the group size as the count, so
                // a group must not be empty.
                _CreateAndGetCacheItem(contentInfo[i][0], contentInfo[i].Count);
            }
            else
            {
                _CreateAndGetCacheItem(null, 0);
            }

        }
        // Free slots are capacity minus groups: capacity 5 with 3 groups shows 2. With the plus
        // slot, this pass uses 6 items, and a cache of 8 leaves 2 hidden.
        remainLabel.text = string.Format(LanguageManager.GetInstance().GetText("build_warehouse_remain_num"), warehouseCapacity - contentInfo.Count);
        if (warehouseCapacity < GlobalConfig.GetInstance().warehouseMaxCapacity)
        {
            _CreateAndGetCacheItem(null, -1);
        }
        _HideUselessItem();
        itemGrid.Reposition();
    }

    BuildWarehouseItemController _CreateAndGetCacheItem(BuildingInfo info, int num=-1)
    {
        BuildWarehouseItemController itemCtrl;
        if (_cacheIndex < _itemCache.Count)
        {
            itemCtrl = _itemCache[_cacheIndex];
            itemCtrl.Refresh(info, num);
            _cacheIndex++;
        }
        else
        {
            itemCtrl = BuildWarehouseItemController.Create(preItem, itemGrid.gameObject, this, info, num);
            _itemCache.Add(itemCtrl);
            _cacheIndex++;
        }

        itemCtrl.gameObject.SetActive(true);

        return itemCtrl;
    }

    void _HideUselessItem()
    {
        int total = _itemCache.Count;
        for (int i = _cacheIndex; i < total; i++)
        {
            _itemCache[i].gameObject.SetActive(false);
        }
    }
}
