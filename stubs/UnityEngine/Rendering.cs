// Part of the stand-in engine for Unity: cameras, renderers, art assets, animation and particles.
// They hold state only: nothing is drawn or animated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static readonly List<Camera> all = new List<Camera>();
        public Camera() { all.Add(this); }
        public float fieldOfView = 60;
        // the enabled camera tagged MainCamera
        public static Camera main { get { all.RemoveAll(c => c == null); return all.Find(c => c.isActiveAndEnabled && c.CompareTag("MainCamera")); } }

        float Scale(float depth) => Screen.height / 2f / (depth * MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2));
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float s = Scale(l.z);
            return new Vector3(Screen.width / 2f + l.x * s, Screen.height / 2f + l.y * s, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float s = Scale(p.z);
            return transform.position + transform.rotation * new Vector3((p.x - Screen.width / 2f) / s, (p.y - Screen.height / 2f) / s, p.z);
        }
    }

    // Holds the image file it was loaded from; it has no pixels (missing art).
    public class Texture2D : Object
    {
        byte[] data;
        public int width { get; private set; }
        public int height { get; private set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        // takes a PNG (its size read from the header) or a JPEG (size kept)
        public bool LoadImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 24) return false;
            if (bytes[0] == 0x89 && bytes[1] == 'P') { width = Be(bytes, 16); height = Be(bytes, 20); }
            else if (bytes[0] != 0xFF || bytes[1] != 0xD8) return false;
            data = bytes;
            return true;
        }
        static int Be(byte[] b, int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
        // the image as it was loaded
        public byte[] EncodeToPNG() => data == null ? new byte[0] : (byte[])data.Clone();
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Vector2 mainTextureOffset;
        public void SetColor(string name, Color value) => colors[name] = value;
        Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.white;
    }

    public class Mesh : Object
    {
        public Bounds bounds;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh { name = "mesh" };
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        // placeholder materials, as many as the code asks for (a renderer's material slots are in the missing art)
        public Material[] materials = { new Material { name = "material0" }, new Material { name = "material1" } };
        public Material material { get => materials[0]; set => materials[0] = value; }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class AnimationClip : Object { }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        AnimationClip clip; // the current state's clip: a blank one named after the object (the controller is missing art)
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layer)
        {
            if (clip == null) clip = new AnimationClip { name = name };
            return new[] { new AnimatorClipInfo { clip = clip } };
        }
    }

    public class AnimationState
    {
        public float speed = 1;
        public bool enabled;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name] { get { if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState(); return s; } }
        // the clips are missing art (no length): a state ends as it starts
        public bool isPlaying => false;
        public void CrossFade(string name, float fadeLength = 0.3f) { Stop(); this[name].enabled = true; }
        public void Stop() { foreach (var s in states.Values) s.enabled = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }
}
