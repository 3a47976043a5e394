using UnityEngine;

/// <summary>
/// Marks the root of a panel; End closes the panel.
/// </summary>
public class UIComponent : MonoBehaviour
{
    public void End()
    {
        Destroy(gameObject);
    }
}
