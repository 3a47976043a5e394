using UnityEngine;

/// <summary>
/// The main screen's UI; the task button's collider is switched on by the guide.
/// </summary>
public class MainUIController : MonoBehaviour
{
    public static MainUIController instance;

    public GameObject taskBtCompelete;

    void Awake()
    {
        instance = this;
    }
}
