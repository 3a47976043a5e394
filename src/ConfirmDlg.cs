/*
 * Builds a dialog from a prefab under the UI anchor. All three public factories lead into Create,
 * which fills the labels, shows or hides the title, the cancel button and the mask, and wires both
 * buttons. A click on either button goes through Close, which destroys the dialog and then runs
 * the stored callback with the clicked button.
 */
using UnityEngine;

/// <summary>
/// A modal message with a confirm button and, when asked, a cancel button. Either button runs its
/// callback and closes the dialog.
/// </summary>
public class ConfirmDlg : MonoBehaviour
{
    private const string PREFAB_PATH = "GuiPrefab/ConfirmDlg";

    public UILabel titleLabel;
    public UILabel messageLabel;
    public GameObject confirmBtn;
    public UILabel confirmLabel;
    public GameObject cancelBtn;
    public UILabel cancelLabel;
    /// <summary>
    /// Blocks the touches behind the dialog while it is modal.
    /// </summary>
    public GameObject mask;

    UIEventListener.VoidDelegate mOnConfirm;
    UIEventListener.VoidDelegate mOnCancel;

    public static ConfirmDlg CreateOnlyConfirm(string message, UIEventListener.VoidDelegate onConfirm, bool modal)
    {
        // Only-confirm: the cancel button is hidden, and the empty texts make both labels fall
        // back to the localized defaults.
        return Create(null, message, onConfirm, null, false, string.Empty, string.Empty, modal);
    }

    public static ConfirmDlg CreateConfirmAndCancel(string message, UIEventListener.VoidDelegate onConfirm, UIEventListener.VoidDelegate onCancel, string confirmText, string cancelText, bool modal)
    {
        return Create(null, message, onConfirm, onCancel, true, confirmText, cancelText, modal);
    }

    /// <summary>
    /// A titled dialog; the cancel button shows only when there is a cancel callback.
    /// </summary>
    public static ConfirmDlg CreateTitleDlg(string title, string message, UIEventListener.VoidDelegate onConfirm, UIEventListener.VoidDelegate onCancel)
    {
        // Always modal and always with the default button texts, so a titled dialog blocks the
        // touches behind it.
        return Create(title, message, onConfirm, onCancel, onCancel != null, string.Empty, string.Empty, true);
    }

    static ConfirmDlg Create(string title, string message, UIEventListener.VoidDelegate onConfirm, UIEventListener.VoidDelegate onCancel, bool hasCancel, string confirmText, string cancelText, bool modal)
    {
        GameObject go = Instantiate(Resources.Load(PREFAB_PATH)) as GameObject;
        NGUIUtility.SetParent(go, UIManager.GetInstance().GetUIAnchor());
        ConfirmDlg dlg = go.GetComponent<ConfirmDlg>();
        dlg.mOnConfirm = onConfirm;
        dlg.mOnCancel = onCancel;
        // A null or empty title hides the title label; its text is still set, so a null title
        // leaves an empty label rather than stale prefab text.
        dlg.titleLabel.gameObject.SetActive(!string.IsNullOrEmpty(title));
        dlg.titleLabel.text = title ?? string.Empty;
        dlg.messageLabel.text = message;
        // A null or empty text falls back to the localized "confirm" entry, and the next line does
        // the same with "cancel".
        dlg.confirmLabel.text = string.IsNullOrEmpty(confirmText) ? LanguageManager.GetInstance().GetText("confirm") : confirmText;
        dlg.cancelLabel.text = string.IsNullOrEmpty(cancelText) ? LanguageManager.GetInstance().GetText("cancel") : cancelText;
        dlg.cancelBtn.SetActive(hasCancel);
        dlg.mask.SetActive(modal);
        UIEventListener.Get(dlg.confirmBtn).onClick = dlg.OnConfirm;
        // The cancel listener is wired even when the button is hidden; an inactive button gets no
        // clicks, so this is harmless for confirm-only dialogs.
        UIEventListener.Get(dlg.cancelBtn).onClick = dlg.OnCancel;
        return dlg;
    }

    void OnConfirm(GameObject go)
    {
        Close(mOnConfirm, go);
    }

    void OnCancel(GameObject go)
    {
        Close(mOnCancel, go);
    }

    void Close(UIEventListener.VoidDelegate callback, GameObject go)
    {
        // Unity defers Destroy to the end of the frame, so the callback still runs on a live
        // object, and it may open another dialog. A null callback just closes the dialog.
        Destroy(gameObject);
        if (callback != null)
        {
            callback(go);
        }
    }
}
