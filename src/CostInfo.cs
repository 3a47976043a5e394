using System.Collections.Generic;

/// <summary>
/// A price: the items of the JSON list form.
/// </summary>
public class CostInfo
{
    private List<KnapsackItem> items;

    public CostInfo(JsonValue list)
    {
        items = KnapsackItem.ParseList(list);
    }

    public List<KnapsackItem> GetCostItems()
    {
        return items;
    }
}
