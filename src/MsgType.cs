/// <summary>
/// Numbering starts at 1, so 0, the value of an unset field, is not a named message. Build_End is
/// 11, Emergency_Timeout 17 and ScienceCheck 18.
/// </summary>
public enum MsgType
{
    PatientDead = 1,        // 有病人死亡，获得【金币】提醒
    HighAfforestation,      // 植树过多，不扣【金】提醒
    LowAfforestation,       // 植树过少，扣【金】提醒
    HighTemperature,        // 温度过高，不扣【血】提醒
    LowTemperature,         // 温度过低，扣【血】提醒
    queue_max,              // 拥挤度
    PatientLeave,           // 病人离开
    CureLow,                // 治疗率过低
    no_science,             // 正在进行科研
    no_depatment,           // 无相关病人
    Build_End,               // 正在建造
    Rubbish_much ,            // 垃圾过多
    Build_Update_End,        //正在升级建筑
    Need_WC, //病人需要厕所
    Need_Water,  //喝水
    Need_Relax,  //娱乐
    Emergency_Timeout, //紧急病人超时
	ScienceCheck,       //科研室查看中
}
