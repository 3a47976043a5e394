using System.Collections.Generic;

/// <summary>
/// A reward: the items of the JSON list form.
/// </summary>
public class RewardInfo
{
    private List<KnapsackItem> items = new List<KnapsackItem>();

    public void InitRewardInfo(JsonValue json)
    {
        items = KnapsackItem.ParseList(json);
    }

    /// <summary>
    /// The reward's item of that type, or an item of 0 when the reward has none.
    /// </summary>
    public KnapsackItem GetItem(KnapsackType type)
    {
        KnapsackItem item = items.Find(i => i.type == type);
        return item ?? new KnapsackItem(type, 0);
    }
}
