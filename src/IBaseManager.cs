/*
 * Init returns an IEnumerator so setup can be stepped, such as a coroutine.
 */
using System.Collections;


public interface IBaseManager
{
    IEnumerator Init();
    void Clear();
}
