using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the UI root; panels and dialogs live under its anchor.
/// </summary>
public class UIManager
{
    private const string ROOT_PATH = "GuiPrefab/UIRoot";
    private const string ROOT_NAME = "UIRoot";

    private static UIManager instance;

    private GameObject anchor;

    public static UIManager GetInstance()
    {
        if (instance == null)
        {
            instance = new UIManager();
        }
        return instance;
    }

    /// <summary>
    /// The UIRoot/Anchor object; the root is created from its view on first use.
    /// </summary>
    public GameObject GetUIAnchor()
    {
        if (anchor == null)
        {
            anchor = GameObject.Find(ROOT_NAME + "/Anchor");
        }
        if (anchor == null)
        {
            GameObject root = Object.Instantiate(Resources.Load(ROOT_PATH)) as GameObject;
            root.name = ROOT_NAME;
            anchor = root.transform.Find("Anchor").gameObject;
        }
        return anchor;
    }

    /// <summary>
    /// Closes the open panels (closePanels) and the open dialogs (closeDialogs) under the anchor.
    /// </summary>
    public void CloseAllUI(bool closePanels, bool closeDialogs)
    {
        List<UIComponent> open = new List<UIComponent>();
        foreach (Transform child in GetUIAnchor().transform)
        {
            UIComponent component = child.GetComponent<UIComponent>();
            if (component == null)
            {
                continue;
            }
            bool isDialog = child.GetComponent<ConfirmDlg>() != null;
            if (isDialog ? closeDialogs : closePanels)
            {
                open.Add(component);
            }
        }
        for (int i = 0; i < open.Count; i++)
        {
            open[i].End();
        }
    }
}
