//多平台支持
public enum PlatformType        // 数值上需要等于_sys_slb表对应的id字段
{
    /// <summary>
    /// Galrotra is the only platform, and 0 is also the value of an unset PlatformType field.
    /// </summary>
    Galrotra = 0 // 平台
};
