// Stand-in for the Unity engine: uGUI (UnityEngine.UI), its events (UnityEngine.Events) and drag interfaces (UnityEngine.EventSystems) — values only, no layout or drawing.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        public abstract void RemoveAllListeners();
    }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);
        public override void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
        internal int ListenerCount => listeners.Count;
    }

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);
        public override void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        /// <summary>
        /// A material that was never set reads as null here, while Unity's getter gives the default
        /// material.
        /// </summary>
        public virtual Material material { get; set; }
        // The alpha the renderer shows (CrossFadeAlpha), apart from color.a; no fade is drawn, the end value is kept.
        public float canvasAlpha { get; private set; } = 1f;
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasAlpha = alpha;
        /// <summary>
        /// Nothing is marked for rebuild here, so OnPopulateMesh and any BaseMeshEffect.ModifyMesh
        /// never run on their own, as they do in Unity after a graphic is dirtied.
        /// </summary>
        public virtual void SetVerticesDirty() { }
        /// <summary>
        /// This only clears the mesh, while Unity's Graphic fills in a quad for its rect.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper toFill) => toFill.Clear();
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        float fill = 1f;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        // Size of the sprite, as the native size.
        public void SetNativeSize()
        {
            // The sprite's pixel size is used with no division by pixelsPerUnit, which Unity
            // applies, and the anchors are left unchanged.
            if (sprite != null && transform is RectTransform rt) rt.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }

    public class Text : MaskableGraphic
    {
        string value = "";
        public virtual string text
        {
            get => value;
            set
            {
                string v = value ?? "";
                if (v == this.value) return;
                this.value = v;
                SetVerticesDirty();
            }
        }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public TextAnchor alignment { get; set; }
        public bool alignByGeometry { get; set; }
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;
        public bool supportRichText { get; set; } = true;
        /// <summary>
        /// No glyphs are built here, while Unity's Text fills the mesh with a quad per character.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper toFill) => toFill.Clear();
    }

    public class Selectable : UIBehaviour { }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        internal float minValue { get; set; } = 0f;
        internal float maxValue { get; set; } = 1f;
        float current;
        /// <summary>
        /// This only clamps the value, while Unity's Slider also rounds it when wholeNumbers is on
        /// and raises onValueChanged.
        /// </summary>
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class InputField : Selectable
    {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
    }

    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
        Vector2 pos, reported;
        public float horizontalNormalizedPosition { get => pos.x; set => pos.x = value; }

        // As the view moves, the position is reported once a frame (so a handler may set it without re-entry).
        void LateUpdate()
        {
            if (pos == reported) return;
            reported = pos;
            onValueChanged.Invoke(pos);
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class VertexHelper
    {
        readonly List<UIVertex> verts = new List<UIVertex>();
        readonly List<int> indices = new List<int>();
        public int currentVertCount => verts.Count;
        public void Clear() { verts.Clear(); indices.Clear(); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = verts[i];
        public void SetUIVertex(UIVertex vertex, int i) => verts[i] = vertex;
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in indices) stream.Add(verts[i]);
        }
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            foreach (var v in verts) { indices.Add(this.verts.Count); this.verts.Add(v); }
        }
    }
}
