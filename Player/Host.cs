// The host's part of the stand-in engine (for Unity): boot, the frame loop and the typed commands; the Player and the tests drive it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    public class Host
    {
        // Game seconds per real second in RunFor (tests run faster; the game's network waits still see answers).
        public float Speed = 1;
        public bool Quit => EngineHost.QuitRequested;

        public Host()
        {
            EngineHost.SceneBuilder = Scenes.Build;
        }

        // Loads the first scene (its root holds GameStartLaunch) and runs the frame that builds it.
        public void Boot()
        {
            EngineHost.Reset();
            SceneManager.LoadScene(Scenes.First);
            EngineHost.Frame(0);
        }

        // Runs frames at Application.targetFrameRate for that many game seconds, paced in real time / Speed (1 while a request is under way).
        public void RunFor(float seconds)
        {
            var clock = Stopwatch.StartNew();
            double due = 0;
            for (float t = 0; t < seconds && !Quit;)
            {
                float dt = 1f / Math.Max(Application.targetFrameRate, 1);
                EngineHost.Frame(dt);
                t += dt;
                // in real time while the game waits for a request's answer, so that its timeouts don't run out early
                due += dt / (EngineHost.Waiting ? 1 : Speed);
                int ms = (int)(due * 1000 - clock.ElapsedMilliseconds);
                if (ms > 0) Thread.Sleep(ms);
            }
        }

        public string Execute(string line)
        {
            var w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return "";
            var rest = w.Length > 1 ? w[1].Trim() : "";
            try
            {
                switch (w[0])
                {
                    case "show": return Show();
                    case "call": return Call(rest);
                    case "set": return Set(rest);
                    case "click": return Click(rest);
                    case "key": Input.PressKey(Enum.Parse<KeyCode>(rest, true)); return "";
                    case "axis": var a = rest.Split(' '); Input.SetAxis(a[0], F(a[1])); return "";
                    case "wait": RunFor(F(rest)); return "";
                    case "pause": Pause(F(rest)); return "";
                    case "quit": Application.Quit(); return "";
                    default: return "unknown command: " + w[0] + "\n";
                }
            }
            catch (Exception e) { return "error: " + (e is TargetInvocationException t ? t.InnerException : e).Message + "\n"; }
        }

        static float F(string s) => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);

        // The app goes to the background for that many real seconds (no frames run), as a phone would.
        public void Pause(float seconds)
        {
            EngineHost.SendToAll("OnApplicationFocus", false);
            EngineHost.SendToAll("OnApplicationPause", true);
            Thread.Sleep(TimeSpan.FromSeconds(seconds));
            EngineHost.SendToAll("OnApplicationPause", false);
            EngineHost.SendToAll("OnApplicationFocus", true);
        }

        // The loaded scenes, then each active object's path with what it shows.
        string Show()
        {
            var sb = new StringBuilder();
            var scenes = EngineHost.Scenes().ToList();
            sb.Append("scenes: ").AppendLine(string.Join(", ", scenes.SkipLast(1).Select(s => s.scene)));
            foreach (var s in scenes) Tree(sb, s.scene, s.roots);
            return sb.ToString();
        }

        static void Tree(StringBuilder sb, string scene, GameObject[] roots)
        {
            sb.Append('[').Append(scene).AppendLine("]");
            void Walk(Transform t, string path)
            {
                if (!t.gameObject.activeInHierarchy) return;
                sb.Append(path).AppendLine(Describe(t.gameObject));
                for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), path + "/" + t.GetChild(i).name);
            }
            foreach (var r in roots) Walk(r.transform, r.name);
        }

        static string Describe(GameObject g) => string.Concat(g.GetComponents<Component>().Select(c => c switch
        {
            Text t => " text=\"" + t.text + "\"",
            InputField f => " input=\"" + f.text + "\"",
            Image i => " sprite=" + (i.sprite != null ? i.sprite.name : "none"),
            Toggle o => " on=" + o.isOn,
            _ => ""
        }));

        // Types into the InputField at that path (raising its events), or into the Text a placeholder field shows.
        string Set(string text)
        {
            var w = text.Split(' ', 2);
            var g = At(w[0]);
            if (g == null) return "no object " + w[0] + "\n";
            var value = w.Length > 1 ? w[1] : "";
            var f = g.GetComponents<InputField>().FirstOrDefault();
            if (f != null) { f.text = value; f.onEndEdit.Invoke(value); return ""; }
            var t = g.GetComponents<Text>().FirstOrDefault();
            if (t == null) return "no InputField at " + w[0] + "\n";
            t.text = value;
            return "";
        }

        // Presses the Button at that path (its onClick with the scene's calls and those the game added), or turns the Toggle there on.
        string Click(string path)
        {
            var g = At(path);
            var o = g?.GetComponents<Toggle>().FirstOrDefault();
            var b = o == null ? g?.GetComponent<Button>() : null;
            if (b == null && o == null) return "no button " + path + "\n";
            Input.touchCount = 1;
            if (o != null) o.isOn = true;
            else b.onClick.Invoke();
            return "";
        }

        // Invokes a public method on the live component of that type, or on that of the object at the path given first (a
        // list row), as a button's onClick would; a finger's tap, so Input sees a touch in the next frame.
        string Call(string text)
        {
            var w = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string path = w[0].Contains('.') ? null : w[0];
            if (path != null) w = w.Skip(1).ToArray();
            int dot = w[0].LastIndexOf('.');
            string type = w[0].Substring(0, dot), method = w[0].Substring(dot + 1);
            var target = path == null ? Live(type) : At(path)?.GetComponents<Component>().FirstOrDefault(c => Is(c, type));
            if (target == null) return "no live " + type + (path == null ? "" : " at " + path) + "\n";
            Input.touchCount = 1;
            var args = w.Skip(1).ToArray();
            var m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) return "no method " + w[0] + " with " + args.Length + " arguments\n";
            var values = m.GetParameters().Select((p, i) => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, args[i])
                : Convert.ChangeType(args[i], p.ParameterType, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            var r = m.Invoke(target, values);
            if (r is System.Collections.IEnumerator e) ((MonoBehaviour)target).StartCoroutine(e);
            return r == null || r is System.Collections.IEnumerator ? "ok\n" : r + "\n";
        }

        static Component Live(string type) => EngineHost.Scenes().SelectMany(s => s.roots)
            .SelectMany(r => All(r.transform, "")).Select(x => x.g).Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => Is(c, type));

        static bool Is(Component c, string type) => c.GetType().Name == type || c.GetType().FullName == type;

        static GameObject At(string path) => EngineHost.Scenes().SelectMany(s => s.roots).SelectMany(r => All(r.transform, r.name)).FirstOrDefault(x => x.path == path).g;

        static IEnumerable<(GameObject g, string path)> All(Transform t, string path) =>
            new[] { (t.gameObject, path) }.Concat(Enumerable.Range(0, t.childCount).SelectMany(i => All(t.GetChild(i), path + "/" + t.GetChild(i).name)));
    }
}
