using System.Collections;

/// <summary>
/// A manager that GameManager starts with Init (run as a coroutine) and HTSceneManager clears.
/// </summary>
public abstract class BaseManager
{
    public virtual IEnumerator Init()
    {
        yield break;
    }

    public virtual void Clear()
    {
    }
}
