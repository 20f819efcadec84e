// Stand-in engine (for Unity): Transform hierarchy with real maths, and RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public partial class Transform
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        internal Transform() { }

        public Transform parent { get => _parent; set => SetParent(value); }
        public Transform root => _parent == null ? this : _parent.root;
        public int childCount => children.Count;

        /// <summary>
        /// Unity throws for an index past the last child. Here a lenient object first grows blank
        /// children named by their index, up to index 999, and only other cases throw.
        /// </summary>
        public Transform GetChild(int index)
        {
            // a placeholder has the children the code asks for
            if (index >= children.Count && go.lenient && index < 1000)
                while (children.Count <= index) Blank(children.Count.ToString());
            return children[index];
        }

        // A blank lenient child.
        internal Transform Blank(string name)
        {
            var g = new GameObject(name, true);
            if (go.asset) { EngineHost.objects.Remove(g); g.asset = true; }
            g.transform.SetParent(this, false);
            return g.transform;
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void DetachChildren() { foreach (var c in children.ToArray()) c.SetParent(null); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            bool was = go.activeInHierarchy;
            if (p == null) go.sceneHandle = root.go.sceneHandle;
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (was != go.activeInHierarchy) { if (was) go.Deactivate(); else go.Activate(); }
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        internal void Take(Transform old)
        {
            localPosition = old.localPosition; localRotation = old.localRotation; localScale = old.localScale;
            _parent = old._parent;
            if (_parent != null) _parent.children[_parent.children.IndexOf(old)] = this;
            children.AddRange(old.children);
            foreach (var c in children) c._parent = this;
        }

        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.TransformPoint(localPosition);
            set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }
        public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        /// <summary>
        /// Points are mapped with the lossy scale and then the world rotation. Under a rotated
        /// child of a non-uniformly scaled parent this gives no skew, so it can differ from Unity's
        /// matrix-based result.
        /// </summary>
        internal Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(rotation) * (p - position);
            var s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : rotation * translation;
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
        }
        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    // A UI transform: anchored position, size and offsets (centred anchors: the anchored position is the local position).
    public sealed partial class RectTransform
    {
        public Vector2 sizeDelta { get; set; }
        internal Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
        public Vector2 offsetMin
        {
            get => anchoredPosition - sizeDelta * pivot;
            set { var d = value - offsetMin; sizeDelta -= d; anchoredPosition += d * (Vector2.one - pivot); }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + sizeDelta * (Vector2.one - pivot);
            set { var d = value - offsetMax; sizeDelta += d; anchoredPosition += d * pivot; }
        }

        internal void CopyRect(RectTransform r) { sizeDelta = r.sizeDelta; pivot = r.pivot; }
    }
}
