// Part of the stand-in engine for Unity: plain physics. Colliders are axis-aligned boxes or spheres in world space;
// CharacterController.Move and Rigidbody velocity move the transform; overlaps raise the collision and trigger messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public class Collider : Component
    {
        internal static readonly List<Collider> all = new List<Collider>();
        public Collider() { all.Add(this); }
        public bool enabled = true;
        public bool isTrigger;
        internal virtual bool IsSphere => false;
        internal virtual float Radius => bounds.extents.x;
        // the body this collider moves with: its own or a parent's Rigidbody or CharacterController
        internal Component Body
        {
            get
            {
                // GetComponents never adds (GetComponent on a placeholder would)
                for (var t = transform; t != null; t = t.parent)
                {
                    var r = t.gameObject.GetComponents<Rigidbody>(); if (r.Length > 0) return r[0];
                    var c = t.gameObject.GetComponents<CharacterController>(); if (c.Length > 0) return c[0];
                }
                return null;
            }
        }
        internal bool Live => this != null && enabled && gameObject.activeInHierarchy;
        protected virtual Bounds LocalBounds => new Bounds(Vector3.zero, Vector3.one);
        public Bounds bounds
        {
            get
            {
                var lb = LocalBounds; var s = transform.lossyScale;
                // The size ignores the rotation and only the center turns with it, so a turned box
                // keeps its unturned extents in this stub, unlike Unity, whose bounds enclose the
                // rotated collider.
                return new Bounds(transform.position + transform.rotation * Vector3.Scale(lb.center, s), Vector3.Scale(lb.size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))));
            }
        }
        internal Vector3 ClosestPoint(Vector3 p)
        {
            var b = bounds;
            if (!IsSphere) return b.ClosestPoint(p);
            var d = p - b.center;
            return d.magnitude <= Radius ? p : b.center + d.normalized * Radius;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        protected override Bounds LocalBounds => new Bounds(center, size);
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        internal override bool IsSphere => true;
        internal override float Radius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
        protected override Bounds LocalBounds => new Bounds(center, Vector3.one * radius * 2);
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2;
        public bool isGrounded { get; private set; }
        /// <summary>
        /// The controller is an axis-aligned box here, unlike Unity, whose CharacterController is a
        /// capsule.
        /// </summary>
        protected override Bounds LocalBounds => new Bounds(center, new Vector3(radius * 2, Math.Max(height, radius * 2), radius * 2));

        // Moves, then steps out of each solid collider it went into; ground within the skin below (PhysX's down pass)
        // also counts. OnControllerColliderHit for each collider touched.
        public void Move(Vector3 motion)
        {
            // Move returns nothing in this stub, unlike Unity, where it returns CollisionFlags;
            // the whole motion is applied first, and overlaps are resolved only afterwards.
            transform.position += motion;
            var hits = new List<ControllerColliderHit>();
            var solid = Physics.Live().FindAll(c => c != this && !c.isTrigger && !Physics.SameBody(this, c));
            isGrounded = false;
            foreach (var c in solid)
            {
                var n = Physics.Separation(this, c);
                if (n == null || n.Value.sqrMagnitude == 0) continue;
                transform.position += n.Value;
                Hit(hits, c, n.Value.normalized);
            }
            var skin = new Vector3(0, 0.08f, 0);
            transform.position -= skin;
            foreach (var c in solid)
            {
                var n = Physics.Separation(this, c);
                if (n != null && n.Value.normalized.y > 0.7f && !hits.Exists(h => h.collider == c)) Hit(hits, c, Vector3.up);
            }
            transform.position += skin;
            foreach (var h in hits) Physics.Send(gameObject, "OnControllerColliderHit", h);
        }

        void Hit(List<ControllerColliderHit> hits, Collider c, Vector3 normal)
        {
            if (normal.y > 0.7f) isGrounded = true;
            hits.Add(new ControllerColliderHit { collider = c, normal = normal, point = c.ClosestPoint(transform.position) });
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public GameObject gameObject => collider.gameObject;
    }

    public class Rigidbody : Component
    {
        internal static readonly List<Rigidbody> all = new List<Rigidbody>();
        public Rigidbody() { all.Add(this); }
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool useGravity = true, isKinematic;
        public RigidbodyConstraints constraints;
        /// <summary>
        /// The velocity changes at once here, whereas Unity applies an added force during the next
        /// physics step.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Physics.Change(force, mode, mass);
        /// <summary>
        /// Torque is divided by the mass here, not by an inertia tensor as in Unity.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += Physics.Change(transform.rotation * torque, mode, mass);

        internal void Integrate(float dt)
        {
            if (isKinematic) { velocity = Vector3.zero; angularVelocity = Vector3.zero; return; }
            if (useGravity) velocity += Physics.gravity * dt;
            velocity *= Math.Max(0, 1 - drag * dt);
            angularVelocity *= Math.Max(0, 1 - angularDrag * dt);
            var c = constraints;
            if ((c & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((c & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((c & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            // Angular velocity is stopped only when all three rotation axes are frozen, unlike
            // Unity, which honours each rotation axis on its own.
            if ((c & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation) angularVelocity = Vector3.zero;
            transform.position += velocity * dt;
            if (angularVelocity.sqrMagnitude > 0) transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider thisCollider { get; internal set; }
        public Collider otherCollider { get; internal set; }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public struct LayerMask
    {
        // layer names: Unity's built-in ones, then the project's as the code (or the host's scene table) asks for them
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        public static int NameToLayer(string name)
        {
            if (string.IsNullOrEmpty(name)) return -1;
            int i = names.IndexOf(name);
            // An unknown name is added and given the next free index, up to 32 layers, unlike
            // Unity, which returns -1 for a name not defined in the project.
            if (i < 0 && names.Count < 32) { names.Add(name); i = names.Count - 1; }
            return i;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Gravity is fixed and internal in this stub, unlike Unity, whose Physics.gravity is
        /// public and can be set.
        /// </summary>
        internal static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();

        internal static Vector3 Change(Vector3 f, ForceMode mode, float mass) => mode switch
        {
            ForceMode.Force => f / mass * Time.fixedDeltaTime,
            ForceMode.Acceleration => f * Time.fixedDeltaTime,
            ForceMode.Impulse => f / mass,
            _ => f,
        };

        internal static List<Collider> Live()
        {
            Collider.all.RemoveAll(c => c == null);
            return Collider.all.FindAll(c => c.Live);
        }

        internal static bool SameBody(Collider a, Collider b) { var x = a.Body; return x != null && x == b.Body; }

        // the shortest move that takes a out of b (zero when they only touch, within margin), or null when apart
        internal static Vector3? Separation(Collider a, Collider b, float margin = 0)
        {
            Bounds ba = a.bounds, bb = b.bounds;
            if (a.IsSphere && b.IsSphere)
            {
                var d = ba.center - bb.center; float r = a.Radius + b.Radius, m = d.magnitude;
                if (m >= r + margin) return null;
                return (m < 1e-5f ? Vector3.up : d / m) * Math.Max(0, r - m);
            }
            if (a.IsSphere || b.IsSphere)
            {
                var s = a.IsSphere ? a : b; var bo = (a.IsSphere ? b : a).bounds; var c = s.bounds.center;
                var d = c - bo.ClosestPoint(c); float m = d.magnitude, r = s.Radius;
                if (m >= r + margin) return null;
                var push = m > 1e-5f ? d / m * Math.Max(0, r - m) : BoxPush(s.bounds, bo);
                return a.IsSphere ? push : -push;
            }
            if (ba.min.x > bb.max.x + margin || bb.min.x > ba.max.x + margin || ba.min.y > bb.max.y + margin || bb.min.y > ba.max.y + margin || ba.min.z > bb.max.z + margin || bb.min.z > ba.max.z + margin) return null;
            return BoxPush(ba, bb);
        }

        static Vector3 BoxPush(Bounds a, Bounds b)
        {
            float px = Math.Min(b.max.x - a.min.x, a.max.x - b.min.x), py = Math.Min(b.max.y - a.min.y, a.max.y - b.min.y), pz = Math.Min(b.max.z - a.min.z, a.max.z - b.min.z);
            if (px <= 0 || py <= 0 || pz <= 0) return Vector3.zero;
            var d = a.center - b.center;
            if (py <= px && py <= pz) return new Vector3(0, d.y >= 0 ? py : -py, 0);
            if (px <= pz) return new Vector3(d.x >= 0 ? px : -px, 0, 0);
            return new Vector3(0, 0, d.z >= 0 ? pz : -pz);
        }

        // One fixed step (the engine's frame loop calls it after FixedUpdate): moves the rigidbodies, then raises
        // OnCollision*/OnTrigger* for the pairs that touch.
        public static void Step(float dt)
        {
            Rigidbody.all.RemoveAll(r => r == null);
            foreach (var r in Rigidbody.all.ToArray()) if (r != null && r.gameObject.activeInHierarchy) r.Integrate(dt);
            var live = Live();
            var body = live.ConvertAll(c => c.Body);
            var now = new Dictionary<(Collider, Collider), bool>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (body[i] == null ? body[j] == null : body[i] == body[j]) continue;
                    var sep = Separation(a, b, 0.02f);
                    if (sep == null) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && sep.Value.sqrMagnitude > 0)
                    {
                        // solid bodies do not pass through each other
                        var ra = body[i] as Rigidbody; var rb = body[j] as Rigidbody;
                        bool ma = ra != null && !ra.isKinematic, mb = rb != null && !rb.isKinematic;
                        var push = sep.Value;
                        // Two moving bodies share the push evenly whatever their masses, unlike
                        // Unity, whose solver weighs the response by mass.
                        if (ma && mb) { Shift(ra, push * 0.5f); Shift(rb, -push * 0.5f); }
                        else if (ma) Shift(ra, push);
                        else if (mb) Shift(rb, -push);
                    }
                    now[(a, b)] = trigger;
                }
            foreach (var kv in now) Contact(kv.Key.Item1, kv.Key.Item2, kv.Value, touching.ContainsKey(kv.Key) ? "Stay" : "Enter");
            foreach (var kv in touching) if (!now.ContainsKey(kv.Key)) Contact(kv.Key.Item1, kv.Key.Item2, kv.Value, "Exit");
            touching.Clear();
            foreach (var kv in now) touching[kv.Key] = kv.Value;
        }

        static void Shift(Rigidbody r, Vector3 push)
        {
            // Only FreezeAll stops the push, so a body with single position axes frozen is still
            // moved along them, which Unity would not do.
            if (r.constraints == RigidbodyConstraints.FreezeAll) return;
            r.transform.position += push;
            var n = push.normalized;
            float v = Vector3.Dot(r.velocity, n);
            if (v < 0) r.velocity -= n * v;
        }

        static void Contact(Collider a, Collider b, bool trigger, string phase)
        {
            if (a == null || b == null) return;
            if (trigger)
            {
                Send(a.gameObject, "OnTrigger" + phase, b);
                Send(b.gameObject, "OnTrigger" + phase, a);
                return;
            }
            var sep = phase == "Exit" ? null : Separation(a, b, 0.02f);
            var n = sep == null || sep.Value.sqrMagnitude == 0 ? (a.bounds.center - b.bounds.center).normalized : sep.Value.normalized;
            var p = b.ClosestPoint(a.bounds.center);
            // The messages go only to the colliders' own objects here, whereas Unity also sends
            // them to the object of the Rigidbody that the collider belongs to.
            Send(a.gameObject, "OnCollision" + phase, new Collision { collider = b, contacts = new[] { new ContactPoint { point = p, normal = n, thisCollider = a, otherCollider = b } } });
            Send(b.gameObject, "OnCollision" + phase, new Collision { collider = a, contacts = new[] { new ContactPoint { point = p, normal = -n, thisCollider = b, otherCollider = a } } });
        }

        // calls the named method on every script of the object, as Unity's physics messages do
        internal static void Send(GameObject go, string method, object arg)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (var mb in go.GetComponents<MonoBehaviour>()) if (mb) EngineHost.Call(mb, method, arg);
        }

        // the nearest collider along the ray (by default on every layer but Ignore Raycast); as in Unity, not one the ray starts in
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = ~4)
        {
            hitInfo = default;
            var dir = direction.normalized;
            if (dir.sqrMagnitude == 0) return false;
            float best = maxDistance; bool any = false;
            foreach (var c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                var d = Hit(c, origin, dir);
                if (d == null || d.Value > best) continue;
                best = d.Value; any = true;
                hitInfo = new RaycastHit { point = origin + dir * best, collider = c };
            }
            return any;
        }

        static float? Hit(Collider c, Vector3 o, Vector3 d)
        {
            var b = c.bounds;
            if (c.IsSphere ? (o - b.center).magnitude <= c.Radius : b.Contains(o)) return null;
            if (c.IsSphere)
            {
                var oc = o - b.center; float r = c.Radius, bq = Vector3.Dot(oc, d), cq = oc.sqrMagnitude - r * r;
                float disc = bq * bq - cq;
                if (disc < 0 || bq > 0) return null;
                return -bq - MathF.Sqrt(disc);
            }
            float tmin = 0, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < b.min[i] || o[i] > b.max[i]) return null; continue; }
                float t1 = (b.min[i] - o[i]) / d[i], t2 = (b.max[i] - o[i]) / d[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return null;
            }
            return tmin;
        }

        // drops what the last scene's physics remembered (the host's reset)
        public static void Reset() { Collider.all.Clear(); Rigidbody.all.Clear(); touching.Clear(); }
    }
}
