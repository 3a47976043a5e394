/*
 * Drives one warehouse slot, whose state comes from the (info, num) pair passed to Refresh. Null
 * with -1 is the plus slot, which shows the enlargement cost; null with 0 is an empty slot; a
 * building with a non-zero num shows its icon, name and count. A click on a filled slot recovers
 * that building unless the HUD is locked, then closes the warehouse and all other UI. A click on
 * the plus slot opens a confirm dialog, checks diamonds and asks the parent panel to enlarge and
 * rebuild.
 */
using UnityEngine;

public class BuildWarehouseItemController : MonoBehaviour
{
    private enum State
    {
        Plus = 0,
        Empty = 1,
        HasItem = 2,
    }

    public GameObject touchObj;
    
    public UILabel nameLabel;
    public GameObject itemObj;
	public UISprite itemImage;
	public UILabel itemNum;
    
    public GameObject plusObj;
    public UILabel plusNum;

    BuildWarehouseController _parent;

    BuildingInfo _info;
    State _state;

    public static BuildWarehouseItemController Create(GameObject preItem, GameObject parent, BuildWarehouseController parentCtrl, BuildingInfo info, int num=-1)
    {
        // The template is switched on only while cloning, so the copy starts active and the
        // template itself stays hidden.
        preItem.SetActive(true);
        GameObject itemObj = GameObject.Instantiate(preItem);
        NGUIUtility.SetParent(itemObj, parent);
        BuildWarehouseItemController ctrl = itemObj.GetComponent<BuildWarehouseItemController>();
        ctrl._parent = parentCtrl;
        ctrl._Init(info,num);
        preItem.SetActive(false);

        return ctrl;
    }

    public void _Init(BuildingInfo info, int num)
    {
        Refresh(info,num);

        UIEventListener.Get(touchObj).onClick = _OnClick;
    }

    public void Refresh(BuildingInfo info, int num)
    {
        // Passing the same building again returns at once, so a changed num alone does not reach
        // the count label.
        if (info == _info && info != null)
        {
            return;
        }
        _info = info;
        if (num == -1 && _info == null)
        {
            _state = State.Plus;
        }
        else if (num == 0 && _info == null)
        {
            _state = State.Empty;
        }
        else if (_info !=null && num != 0)
        {
            _state = State.HasItem;
        }
        // A building with num 0 matches none of the branches above, so _state keeps its earlier
        // value when it is applied here.
        _SetMyState(_state);
        switch (_state)
        {
            case State.Plus:
                plusNum.text = BuildingManager.GetInstance().GetCurrentWarehousePlusCost().ToString();
                break;
            case State.HasItem:
                itemImage.spriteName = _info.config.id.ToString();
                itemImage.MakePixelPerfect();
                itemImage.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                // A count of 1 or less leaves the label blank: 3 shows "3", and 1 shows nothing.
                itemNum.text = num <= 1 ? string.Empty : num.ToString();
                nameLabel.text = _info.config.name;
                break;
            case State.Empty:
                break;
        }

    }


    void _SetMyState(State mState)
    {
        plusObj.SetActive(mState == State.Plus);
        itemObj.SetActive(mState == State.HasItem);
    }

    void _OnClick(GameObject obj)
    {
		if (_state == State.HasItem) {
            if(LianMap.LianMapHUDManager.instance.locker)
            {
                BasicWidgetFactory.GetInstance().CreateWeakTip(LanguageManager.GetInstance().GetText("hud_locked"), true);
            }
            else
            {                
                BuildingManager.GetInstance().RecoverWareHouseBuilding(_info);
                _parent.OnClose();
		        UIManager.GetInstance().CloseAllUI(true, true);
            }
		}
		else if (_state == State.Plus) {
            BasicWidgetFactory.GetInstance().CreateConfirmDlg(_OnPlusConfirm, null, 
                string.Format(LanguageManager.GetInstance().GetText("cost_diamond_to_plus_warehouse_check"), plusNum.text));
		}
    }

    void _OnPlusConfirm(GameObject go)
    {

        // The cost is fetched again here rather than parsed from plusNum.
        if (!KnapsackManager.GetInstance().IsItemEnough(KnapsackType.Diamond, BuildingManager.GetInstance().GetCurrentWarehousePlusCost(), false, null))
        {
            BasicWidgetFactory.GetInstance().CreateWeakTip(LanguageManager.GetInstance().GetText("building_warehouse_size_plus_cost_not_enough"),true);
        }
        else
        {
            _parent.OnPlus();
        }

    }
}
