// Stands in for NGUI (global namespace): widgets, labels, sprites, atlases, grid, panel, toggle, popup list, buttons, events, Localization, NGUITools.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mHeight = 100;

    public Color color { get { return mColor; } set { mColor = value; } }

    public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

    public int height { get { return mHeight; } set { mHeight = Mathf.Max(2, value); } }

    /// <summary>With blank art there is no native size: the size stays.</summary>
    public virtual void MakePixelPerfect()
    {
    }
}

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    [SerializeField] Color mEffectColor = Color.black;

    public string text { get { return mText; } set { mText = value ?? ""; } }

    public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }
}

public abstract class UIBasicSprite : UIWidget
{
}

public class UISprite : UIBasicSprite
{
    [SerializeField] string mSpriteName = "";
    [SerializeField] UIAtlas mAtlas;

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

    public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
}

/// <summary>A blank placeholder: Resources.Load&lt;UIAtlas&gt; returns one per path.</summary>
public class UIAtlas : MonoBehaviour
{
}

public class UIPanel : UIRect
{
    [SerializeField] float mAlpha = 1;
    [SerializeField] Vector2 mClipOffset;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

    public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }
}

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
}

public class UIButton : UIButtonColor
{
}

/// <summary>Lays the active children out in cells, maxPerLine to a row (0: one row), in child order.</summary>
public class UIGrid : UIWidgetContainer
{
    public float cellWidth = 200;
    public float cellHeight = 200;
    public int maxPerLine = 0;
    public bool hideInactive = true;
    public bool repositionNow;

    void Start() { Reposition(); }

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        Reposition();
    }

    /// <summary>
    /// Lays the children out horizontally only, while NGUI's UIGrid also applies its arrangement,
    /// sorting and pivot settings and then calls onReposition.
    /// </summary>
    public virtual void Reposition()
    {
        int i = 0;
        foreach (Transform t in transform)
        {
            if (t.gameObject == null || (hideInactive && !t.gameObject.activeSelf)) continue;
            int col = maxPerLine > 0 ? i % maxPerLine : i;
            int row = maxPerLine > 0 ? i / maxPerLine : 0;
            t.localPosition = new Vector3(col * cellWidth, -row * cellHeight, t.localPosition.z);
            i++;
        }
    }
}

public class UIToggle : UIWidgetContainer
{
    public int group;
    [SerializeField] bool mValue;

    /// <summary>Switching on a toggle of a group (not 0) switches the others of that group off.</summary>
    public bool value
    {
        get { return mValue; }
        set
        {
            // The other toggles of the group are cleared by field alone, with no change events,
            // while NGUI's UIToggle runs onChange for each toggle it switches.
            mValue = value;
            if (!value || group == 0) return;
            foreach (GameObject r in Engine.Roots)
            {
                foreach (UIToggle t in r.GetComponentsInChildren<UIToggle>(true))
                {
                    if (t != this && t.group == group) t.mValue = false;
                }
            }
        }
    }
}

public class UIPopupList : UIWidgetContainer
{
    public static UIPopupList current;
    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string mSelectedItem;

    /// <summary>Setting it runs onChange with current set to this list.</summary>
    public string value
    {
        get { return mSelectedItem; }
        set
        {
            // Runs onChange even when the value is unchanged or null, while NGUI's UIPopupList
            // notifies only when the selection changes to a non-null item.
            mSelectedItem = value;
            UIPopupList old = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = old;
        }
    }
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }

    public void Execute() { if (mCallback != null) mCallback(); }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list) if (d.mCallback == callback) return d;
        var ed = new EventDelegate(callback);
        list.Add(ed);
        return ed;
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return;
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) d.Execute();
    }
}

/// <summary>The known languages come from Resources/Localization.json: {"languages": [...]}.</summary>
public static class Localization
{
    static string[] mLanguages;
    static string mLanguage;

    public static string[] knownLanguages
    {
        get
        {
            if (mLanguages != null) return mLanguages;
            var list = new List<string>();
            TextAsset table = Resources.Load<TextAsset>("Localization");
            if (table != null)
            {
                using (JsonDocument doc = JsonDocument.Parse(table.text))
                {
                    if (doc.RootElement.TryGetProperty("languages", out JsonElement langs))
                    {
                        foreach (JsonElement l in langs.EnumerateArray()) list.Add(l.GetString());
                    }
                }
            }
            mLanguages = list.ToArray();
            return mLanguages;
        }
    }

    public static string language
    {
        get { return mLanguage ?? (knownLanguages.Length > 0 ? knownLanguages[0] : null); }
        // Kept in memory only, while NGUI's setter also loads the language, saves it to
        // PlayerPrefs and sends OnLocalize to listeners.
        set { mLanguage = value; }
    }

    internal static void Clear() { mLanguages = null; mLanguage = null; }
}

public static class NGUITools
{
    /// <summary>A copy of prefab under parent, named as the prefab, at local zero with unit scale.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        // Unlike NGUI, the copy keeps the prefab's layer instead of taking the parent's layer.
        GameObject go = Object.Instantiate(prefab, parent != null ? parent.transform : null);
        go.name = prefab.name;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        return go;
    }

    /// <summary>Takes the children out of t at once and destroys them.</summary>
    public static void DestroyChildren(this Transform t)
    {
        foreach (Transform child in t)
        {
            Object.DestroyImmediate(child.gameObject);
        }
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    /// <summary>What a tap runs (UICamera sends OnClick).</summary>
    void OnClick() { if (onClick != null) onClick(gameObject); }

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }
}

/// <summary>Reveals its label's text a few characters per frame after ResetToBeginning; the label keeps the whole text.</summary>
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 20;
    public int revealed;
    public bool isActive;

    public void ResetToBeginning()
    {
        revealed = 0;
        isActive = true;
    }

    void Update()
    {
        if (!isActive) return;
        UILabel label = GetComponent<UILabel>();
        revealed += Mathf.Max(1, Mathf.RoundToInt(charsPerSecond * Time.deltaTime));
        if (label == null || revealed >= label.text.Length) isActive = false;
    }
}
