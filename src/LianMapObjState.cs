/// <summary>
/// Object states with implicit values after None = 0: Up is 1, Down 2, Build 3, and inserting a
/// member renumbers every later one.
/// </summary>
public enum LianMapObjState
{
    None = 0,


    //建筑升降
    Up,
    Down,

    //建造状态
    Build,
    SpeedUp,
    Upgrade,
    Normal,
    Delete,
    CancelProcess,
    ToWarehouse,

    //病症
    Healthy,
    Dying,
    Dead,

    // 环境
    Stroll,

    //等待
    SitQueueUp,
    StandQueueUp,

    //移动
    Move,


    //治疗状态
    CureOperation,
    CureEnd,
    CureSuccess,
    CureFailed,    

    // 职员状态
    GoHome,
    Rest,
    Work,
    Strike,

    //【14年7月4号增加，需要的话再恢复】
    Tied,
    Fired,
    Study,
    Disable,
    Repair,
};
