// Part of the stand-in engine for Unity: UI components (state only; nothing is drawn).
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
        /// <summary>
        /// Unity's default fills the helper with a quad covering the rect in the graphic's colour,
        /// but this one only clears it.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public void SetNativeSize()
        {
            if (sprite != null && sprite.texture != null && rectTransform != null) rectTransform.sizeDelta = sprite.rect.size; // a placeholder sprite (missing art) has no size
        }
    }

    public class Selectable : UIBehaviour { }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;
        public bool isOn { get => on; set { if (on == value) return; on = value; onValueChanged.Invoke(value); } }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        string value = "";
        public string text { get => value; set { value ??= ""; if (this.value == value) return; this.value = value; onValueChanged.Invoke(value); } }
    }

    public class Scrollbar : Selectable
    {
        /// <summary>
        /// A plain field: values outside 0 to 1 stay as set and no change event fires. Unity's
        /// property clamps to that range and notifies.
        /// </summary>
        public float value;
    }

    public struct UIVertex
    {
        public Vector3 position, normal;
        public Color32 color;
        public Vector2 uv0;
        public static UIVertex simpleVert => new UIVertex { color = new Color32(255, 255, 255, 255), normal = new Vector3(0, 0, -1) };
    }

    public class VertexHelper
    {
        readonly List<UIVertex> verts = new List<UIVertex>();
        readonly List<int> indices = new List<int>();
        public void Clear() { verts.Clear(); indices.Clear(); }
        public void AddUIVertexQuad(UIVertex[] quad)
        {
            int s = verts.Count;
            verts.AddRange(quad);
            indices.AddRange(new[] { s, s + 1, s + 2, s + 2, s + 3, s });
        }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
    }
}
