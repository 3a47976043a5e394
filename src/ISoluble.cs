/// <summary>
/// IBaseSoluble holds ClearData, and each ISoluble variant adds a ResetData taking none, one, two
/// or three generic arguments.
/// </summary>
public interface IBaseSoluble
{
    void ClearData();
}

public interface ISoluble : IBaseSoluble
{
    void ResetData();
}

public interface ISoluble<T> : IBaseSoluble
{
    void ResetData(T t);
}
public interface ISoluble<T, V> : IBaseSoluble
{
    void ResetData(T t, V v);
}

public interface ISoluble<T, V, U> : IBaseSoluble
{
    void ResetData(T t, V v, U u);
}
