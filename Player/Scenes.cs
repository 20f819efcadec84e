// Stand-in for the Unity scenes (not in the repository): each scene's root objects with their scripts and inspector values.
// One method per scene, named as the scene; scripts are named by type so a scene builds as far as the game's files compile.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        // The first scene of the build: the one whose root holds GameStartLaunch.
        public const string First = "Launch";

        public static void Build(string name)
        {
            var m = typeof(Scenes).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, System.Type.EmptyTypes);
            if (m == null) Debug.LogError("Scene '" + name + "' is not in the host's scene table");
            else m.Invoke(null, null);
        }

        static void Launch() => Root("GameStartLaunch", "GameStartLaunch");

        // FrameworkInit's object stays for the whole run (DontDestroyOnLoad), with the services the other scenes call.
        static void GameStart()
        {
            var g = Root("FrameworkInit", "FrameworkInit", "GameData", "GameBean", "MyHttp", "SdkControl", "MyTips", "LoadAndroidImage");
            Set(g, "FrameworkInit", "startScene", "StartHUD");
            // the waiting spinner and network dialogs every HTTP request opens; the shop, settings and disconnect panels
            var shop = Child(g, "Shop", "Shop");
            Hide(shop, "Shop", "dengdaiPlane", "dengdaiPlanePipei", "shopPlane", "libaoPlane", "goldPlane", "diamondPlane",
                "shezhiPlane", "xitongPlane", "helpPlane", "aboutPlane", "duanxianPlane", "chonglianPlane");
            Tabs(shop, "Shop", "button", "setShopBiaoqian", "libaoPlane", "goldPlane", "diamondPlane");
            Tabs(shop, "Shop", "shezhiButton", "setShezhiBiaoqian", "xitongPlane", "helpPlane", "aboutPlane");
        }

        static void StartHUD()
        {
            var g = Root("StartHUD", "StartHUDControl");
            Hide(g, "StartHUDControl", "chongshiPanel", "zhengzaidengluPanel", "xieyiPanel");
            Hide(Root("qiehuanzhanghao", "qiehuanzhenghaoScript"), "qiehuanzhenghaoScript", "qiehuanzhanghaoPanel", "wangjimimaPanel");
            Hide(Root("tuichu", "TuichuScript"), "TuichuScript", "tuichuPanel");
        }

        // The cover: its pictures, and the last one that skipping shows.
        static void fengmian01()
        {
            EngineHost.ArrayLengths["fengmianScript.cg1"] = 2;
            Hide(Root("fengmian", "fengmianScript"), "fengmianScript", "cg2");
        }

        // A root object with the named scripts (those whose files compile).
        static GameObject Root(string name, params string[] scripts)
        {
            var g = new GameObject(name);
            foreach (var s in scripts) { var t = Type(s); if (t != null) g.AddComponent(t); }
            return g;
        }

        static GameObject Child(GameObject parent, string name, params string[] scripts)
        {
            var g = Root(name, scripts);
            g.transform.SetParent(parent.transform, false);
            return g;
        }

        static System.Type Type(string name) => new[] { "Game", "Plugins", "UnityEngine" }.Select(Assembly.Load)
            .Select(a => a.GetType(name)).FirstOrDefault(t => t != null);

        // A group of tab Toggles (the script's array field): one turned on turns the others off, shows its panel (the
        // script's field; one turned off hides its own) and calls the script's method with its index.
        static void Tabs(GameObject g, string script, string field, string method, params string[] panels)
        {
            var c = g.GetComponent(Type(script));
            var tabs = panels.Select((_, i) => Child(g, field + i).AddComponent<Toggle>()).ToArray();
            Set(g, script, field, tabs);
            for (int i = 0; i < tabs.Length; i++)
            {
                int id = i;
                tabs[i].onValueChanged.AddListener(on =>
                {
                    if (on) foreach (var t in tabs) if (t != tabs[id]) t.isOn = false;
                    ((GameObject)c.GetType().GetField(panels[id]).GetValue(c)).SetActive(on);
                    if (on) c.GetType().GetMethod(method).Invoke(c, new object[] { id });
                });
            }
        }

        // An inspector value: a field of the named script on the object (enums by name).
        static void Set(GameObject g, string script, string field, object value)
        {
            var t = Type(script);
            var c = t == null ? null : g.GetComponent(t);
            var f = t?.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (f != null) f.SetValue(c, f.FieldType.IsEnum && value is string s ? Enum.Parse(f.FieldType, s) : value);
        }
    }
}
