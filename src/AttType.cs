/*
 * Enumerates five employee attributes numbered from one, so the default value zero matches no
 * member.
 */
using UnityEngine;
///<summary>
///员工属性枚举
///</summary>
public  enum   AttType
{
    enum_ability         =   1,
    enum_efficiency      =   2,
    enum_charm           =   3,
    enum_max_energy      =   4,
    enum_max_mood        =   5

}
