/// <summary>
/// Knapsack type ids are currencies 101 and 102, resources from 100003, and consumables in the
/// 42000s and 43000s; the number also names the item's icon sprite.
/// </summary>
public enum KnapsackType
{

    //虚拟货币
    Coin = 101,
    Diamond = 102,

    //资源
    Exp = 100003,

    //解锁房间
    Lock = 100004,

    //// 消耗品
    BlueCard = 42001,
    OrangeCard = 42002,
    PurpleCard = 42003,
    SmallMoneyGrubber = 43001,
    BigMoneyGrubber = 43002,
    SuperMedicine = 43003,
    EnergyDrink = 43004,
    PacifyClown = 43005,
    SpeedShoe = 43006,
    MedicalBook = 43007,
    SmallWind = 43008,
    SmallBubbly = 43009,
    BigBubbly = 43010,
    HurryTime = 43011,
};
