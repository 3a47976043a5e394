using System;
using System.Collections.Generic;

/// <summary>
/// Reuses released objects (behaviour trees): GetOrCreateInstance resets a released one for its
/// new owner or makes one; Recycle clears an object and keeps it for the next owner.
/// </summary>
public class PoolManager
{
    public static readonly PoolManager instance = new PoolManager();

    readonly Dictionary<Type, Stack<IBaseSoluble>> _pools = new Dictionary<Type, Stack<IBaseSoluble>>();

    public T GetOrCreateInstance<T, U>(U owner) where T : ISoluble<U>, new()
    {
        Stack<IBaseSoluble> pool;
        var item = _pools.TryGetValue(typeof(T), out pool) && pool.Count > 0 ? (T)pool.Pop() : new T();
        item.ResetData(owner);
        return item;
    }

    public void Recycle(IBaseSoluble item)
    {
        item.ClearData();
        Stack<IBaseSoluble> pool;
        if (!_pools.TryGetValue(item.GetType(), out pool))
        {
            _pools[item.GetType()] = pool = new Stack<IBaseSoluble>();
        }
        pool.Push(item);
    }
}
