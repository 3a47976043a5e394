/*
 * Three language setting keys with implicit values 0 to 2.
 */
using System;


[Serializable]
public enum LanguageSettingKeys
{
    zh_cn,
    tw,
    en
}
