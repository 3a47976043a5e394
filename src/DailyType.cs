using UnityEngine;

public enum DailyType 
{
    /// <summary>
    /// Values are implicit from 0, so reordering members renumbers them.
    /// </summary>
    total,//累计
    money,//资金
    visitor,//人数
    cure,//治愈
}
