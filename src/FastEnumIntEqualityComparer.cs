using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

/// <summary>
/// Compares int-based enum keys by their value without boxing.
/// </summary>
public struct FastEnumIntEqualityComparer<TEnum> : IEqualityComparer<TEnum> where TEnum : struct, Enum
{
    public bool Equals(TEnum x, TEnum y)
    {
        return ToInt(x) == ToInt(y);
    }

    public int GetHashCode(TEnum obj)
    {
        return ToInt(obj);
    }

    private static int ToInt(TEnum value)
    {
        return Unsafe.As<TEnum, int>(ref value);
    }
}
