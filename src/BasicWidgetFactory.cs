/*
 * A single lazily created instance that shows UI feedback: weak tips, optionally clearing the ones
 * already under the UI anchor first, and two-button confirm dialogs passed on to ConfirmDlg.
 */
using UnityEngine;

public class BasicWidgetFactory
{
    private static BasicWidgetFactory instance;

    public static BasicWidgetFactory GetInstance()
    {
        if (instance == null)
        {
            instance = new BasicWidgetFactory();
        }
        return instance;
    }

    /// <summary>
    /// Shows a weak tip; replaceOld removes the tips still showing first.
    /// </summary>
    public void CreateWeakTip(string message, bool replaceOld)
    {
        if (replaceOld)
        {
            // Each WeakTip that GetComponentsInChildren finds under the UI anchor is destroyed
            // before the new tip is created.
            foreach (WeakTip old in UIManager.GetInstance().GetUIAnchor().GetComponentsInChildren<WeakTip>())
            {
                Object.Destroy(old.gameObject);
            }
        }
        WeakTip.CreateTip(message);
    }

    public void CreateConfirmDlg(UIEventListener.VoidDelegate onConfirm, UIEventListener.VoidDelegate onCancel, string message)
    {
        ConfirmDlg.CreateConfirmAndCancel(message, onConfirm, onCancel, string.Empty, string.Empty, true);
    }
}
