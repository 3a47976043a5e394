using System.Collections.Generic;

/// <summary>
/// The player's currencies and items. The server keeps the totals; replies carry the new ones.
/// </summary>
public class KnapsackManager
{
    private static KnapsackManager instance;

    private Dictionary<KnapsackType, int> items = new Dictionary<KnapsackType, int>();

    public static KnapsackManager GetInstance()
    {
        if (instance == null)
        {
            instance = new KnapsackManager();
        }
        return instance;
    }

    public void InitData(JsonValue profile)
    {
        items.Clear();
        ProcessCurrency(profile);
    }

    public int GetItemNum(KnapsackType type)
    {
        int num;
        return items.TryGetValue(type, out num) ? num : 0;
    }

    /// <summary>
    /// Credits num, or spends it when num is negative.
    /// </summary>
    public void AddItem(KnapsackType type, int num)
    {
        items[type] = GetItemNum(type) + num;
    }

    /// <summary>
    /// Sets the totals a reply carries (keys coin, diamond, exp); absent keys stay as they are.
    /// The second argument is passed by reward replies; the totals are taken the same way.
    /// </summary>
    public void ProcessCurrency(JsonValue json, bool isReward = false)
    {
        SetTotal(json, "coin", KnapsackType.Coin);
        SetTotal(json, "diamond", KnapsackType.Diamond);
        SetTotal(json, "exp", KnapsackType.Exp);
    }

    private void SetTotal(JsonValue json, string key, KnapsackType type)
    {
        if (json.HasKey(key))
        {
            items[type] = json.Get(key).GetInt();
        }
    }

    public bool IsItemEnough(KnapsackItem item, bool showTip, UIEventListener.VoidDelegate onEnough)
    {
        return IsItemEnough(item.type, item.num, showTip, onEnough);
    }

    /// <summary>
    /// Enough: runs onEnough and returns true. Short: shows a weak tip when showTip is set, runs
    /// nothing and returns false.
    /// </summary>
    public bool IsItemEnough(KnapsackType type, int num, bool showTip, UIEventListener.VoidDelegate onEnough)
    {
        if (!HasEnough(type, num, showTip))
        {
            return false;
        }
        if (onEnough != null)
        {
            onEnough(null);
        }
        return true;
    }

    public bool IsCostInfoEnough(CostInfo cost, bool showTip, UIEventListener.VoidDelegate onEnough)
    {
        foreach (KnapsackItem item in cost.GetCostItems())
        {
            if (!HasEnough(item.type, item.num, showTip))
            {
                return false;
            }
        }
        if (onEnough != null)
        {
            onEnough(null);
        }
        return true;
    }

    private bool HasEnough(KnapsackType type, int num, bool showTip)
    {
        if (GetItemNum(type) >= num)
        {
            return true;
        }
        if (showTip)
        {
            string text = LanguageManager.GetInstance().GetText("knapsack_not_enough");
            BasicWidgetFactory.GetInstance().CreateWeakTip(string.Format(text, GlobalFormat.GetKnapName((int)type)), true);
        }
        return false;
    }
}
