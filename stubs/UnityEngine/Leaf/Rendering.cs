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

    public class Texture2D : Object
    {
        byte[] data;
        public int width { get; private set; }
        public int height { get; private set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        // keeps the image file's bytes and reads its size from a PNG or JPEG header
        public bool LoadImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 24) return false;
            if (bytes[0] == 0x89 && bytes[1] == 'P') { width = Be(bytes, 16, 4); height = Be(bytes, 20, 4); }
            else if (bytes[0] == 0xFF && bytes[1] == 0xD8)
            {
                for (int i = 2; i + 9 < bytes.Length;)
                {
                    if (bytes[i] != 0xFF) return false;
                    int m = bytes[i + 1];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) { height = Be(bytes, i + 5, 2); width = Be(bytes, i + 7, 2); break; }
                    i += 2 + Be(bytes, i + 2, 2);
                }
            }
            else return false;
            data = bytes;
            return true;
        }
        static int Be(byte[] b, int at, int n) { int v = 0; for (int i = 0; i < n; i++) v = v << 8 | b[at + i]; return v; }
        // the loaded PNG as it was, else a blank (transparent) PNG of this size
        public byte[] EncodeToPNG()
        {
            if (data != null && data[0] == 0x89) return (byte[])data.Clone();
            var ms = new System.IO.MemoryStream();
            ms.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            var hdr = new byte[13]; Put(hdr, 0, width); Put(hdr, 4, height); hdr[8] = 8; hdr[9] = 6;
            Chunk(ms, "IHDR", hdr);
            var raw = new System.IO.MemoryStream();
            using (var z = new System.IO.Compression.ZLibStream(raw, System.IO.Compression.CompressionLevel.Fastest, true))
                for (int y = 0; y < height; y++) z.Write(new byte[1 + width * 4]);
            Chunk(ms, "IDAT", raw.ToArray());
            Chunk(ms, "IEND", new byte[0]);
            return ms.ToArray();
        }
        static void Put(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static void Chunk(System.IO.Stream s, string type, byte[] body)
        {
            var b = new byte[12 + body.Length];
            Put(b, 0, body.Length);
            for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
            body.CopyTo(b, 8);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + body.Length; i++) { crc ^= b[i]; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
            Put(b, 8 + body.Length, (int)~crc);
            s.Write(b);
        }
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
        public bool isPlaying { get { foreach (var s in states.Values) if (s.enabled) return true; return false; } }
        public void CrossFade(string name, float fadeLength = 0.3f) { Stop(); this[name].enabled = true; }
        public void Stop() { foreach (var s in states.Values) s.enabled = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }
}
