/// <summary>
/// Language codes numbered from 1 through 15; zero is not defined.
/// </summary>
public enum Language
{
    zh = 1,
    tw,
    r2_en,
    gv_en,
    ru,
    tr,
    fr,
    de,
    th,
    pt,
    es,
    xd_zh,
    en,
    ar,
    id
}
