using System.Collections.Generic;

/// <summary>
/// An amount of one knapsack type (currency, resource or item).
/// </summary>
public class KnapsackItem
{
    public KnapsackType type;
    public int num;

    public KnapsackItem(KnapsackType type, int num)
    {
        this.type = type;
        this.num = num;
    }

    /// <summary>
    /// The JSON list form of rewards and costs: [{"type": 101, "num": 200}, ...].
    /// </summary>
    public static List<KnapsackItem> ParseList(JsonValue list)
    {
        List<KnapsackItem> items = new List<KnapsackItem>();
        for (int i = 0; i < list.GetLength(); i++)
        {
            items.Add(new KnapsackItem((KnapsackType)list.Get(i).Get("type").GetInt(), list.Get(i).Get("num").GetInt()));
        }
        return items;
    }
}
