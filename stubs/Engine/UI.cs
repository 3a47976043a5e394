// Stands in for Unity UI (UnityEngine.UI: Graphic, MaskableGraphic, Image, Text, Selectable, Slider; UnityEngine.EventSystems.UIBehaviour).
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
    }

    public class Text : MaskableGraphic
    {
        [SerializeField] string m_Text = "";

        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Selectable : UIBehaviour
    {
    }

    public class Slider : Selectable
    {
        [SerializeField] float m_Value;
        /// <summary>
        /// Always clamps to 0..1 and has no minValue or maxValue, while Unity clamps to the
        /// slider's own range, which is 0..1 by default.
        /// </summary>
        public virtual float value { get { return m_Value; } set { m_Value = Mathf.Clamp01(value); } }
    }
}
