// Stand-in for the Unity scenes the game loads after the start screen (not in the repository): the lobby, the loading
// screen, the battle scene and its HUD, the world map. Each method builds a scene's root objects with their scripts and
// the inspector values the code needs; the engine's placeholders give the rest.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static void LobbyHUD()
        {
            // first, so its Start (which hides the dialogue) runs before the lobby's opens the guide's
            Dialogs(Root("ScenarioManager_YD", "ScenarioManager_YD"), "ScenarioManager_YD");
            var g = Root("LobbyHUD", "LobbyHUDControl", "tuoluolingjianScript", "gerenxinxiScript", "xiugaitouxiangScript",
                "Pipeifangjian", "Gold", "Diamond", "Gold1", "Diamond1", "Shezhi", "Duihuan");
            // the workshop's top models
            foreach (var f in new[] { "anniutuoluo3d", "tuoluoliebiao3d", "zuzhuangtuoluo3d", "qianghuatuoluo3d", "gaimingtuoluo3d", "fenjietuoluo3d" })
                Top(Field(g, "tuoluolingjianScript", f, "TuoLuoZuZHuang", "TuoLuoSkin"));
            Hide(g, "tuoluolingjianScript", "tuoluoPanel", "zuzhuangPanel");
            Hide(g, "LobbyHUDControl", "allPaihangPanel");
            Hide(g, "gerenxinxiScript", "gerenxinxiPanel", "genghuantouxiangPanel", "xiugaiziliaoPanel", "duihuanmaPanel", "bangdingzhanghaoPanel");
            Hide(g, "xiugaitouxiangScript", "shanchuquerenPanel");
            Hide(g, "Shezhi", "shezhiPanel");
            Hide(g, "Duihuan", "duihuanPanel");
            // list rows the lobby copies (their scripts read their index from the copy's name)
            Template(g, "LobbyHUDControl", "levelPrefabs", "openLevel");
            Template(g, "LobbyHUDControl", "paihangPrefabs", "paihangInfo");
            Template(g, "LobbyHUDControl", "allPaihangPrefabs", "paihangInfo1");
            // the workshop's top row: its name and deployed mark are the children bg/1 and bg/5 the workshop updates by index
            var row = Template(g, "tuoluolingjianScript", "tuoluoPrefabs", "tuoluoObjScript").GetComponent<tuoluoObjScript>();
            var bg = Child(row.gameObject, "bg");
            for (int i = 0; i < 6; i++) Child(bg, i.ToString());
            (row.bg, row.tuoluoName, row.yichuzhan) = (bg.AddComponent<Image>(), bg.transform.GetChild(1).gameObject.AddComponent<Text>(), bg.transform.GetChild(5).gameObject);
            Template(g, "tuoluolingjianScript", "lingjianPrefabs", "lingjianScript");
            Hide(g, "Pipeifangjian", "pipeichenggongPanel", "pipeiText", "pipeiTimeText", "pipeichenggongName1v1");
            // the avatar picker's built-in heads, named by their index
            var heads = Child(g, "headList");
            g.GetComponent<xiugaitouxiangScript>().headList = Enumerable.Range(0, 12).Select(i => Child(heads, i.ToString(), "setHeadScript")).ToArray();
            // the redeem window's code field, in its panel (the profile's cdkText is another)
            var duihuan = g.GetComponent<Duihuan>();
            duihuan.cdkText = Child(duihuan.duihuanPanel, "cdkText").AddComponent<Text>();
        }

        // The loading screen between the lobby and a battle (LoadLevel.loadLevel); its panels and portraits start hidden.
        static void LoadingHUD()
        {
            var g = Root("LoadingHUD", "LoadingHUDControl", "loadingObjMoveScript");
            Hide(g, "LoadingHUDControl", "panel", "obj1v1", "obj2v2", "objLuandou");
        }

        // The battle scene: the stage with four start points, the camera, the launcher hand, pickups and the effect pool.
        // LevelControl adds the GameHUD scene.
        static void LevelNet()
        {
            var g = Root("StageCtro", "StageCtro", "LevelControl");
            Set(g, "StageCtro", "playerPos", Points(g, "playerPos"));
            var b = Root("CreatBall", "CreatBall");
            Set(b, "CreatBall", "initPos", Points(b, "initPos"));
            var c = Root("Main Camera", "UnityEngine.Camera", "CameraControl", "CameraPath");
            Set(c, "CameraControl", "cPath", c.GetComponent(Type("CameraPath")));
            ClipEvent(c, "pathFinish", 3);
            var h = Root("ShouHunJia", "ShouHunJia");
            Top(Field(h, "ShouHunJia", "TL_skin", "TuoLuoSkin_Game"));
            Hide(h, "ShouHunJia", "camera_Eff", "transF_shou");
            Root("EffectConsole", "EffectConsole");
            Root("eff_pool", "PathologicalGames_FH.SpawnPool");
        }

        static void Level_0_00() => LevelNet();
        static void Level0_0() => LevelNet();

        // The battle HUD, added to the battle scene: controls, pause, results, revive, bonus and the dialogue managers.
        static void GameHUD()
        {
            var g = Root("GameHUD", "GameHUDControl", "PauseScript", "WinScript", "LoseScript", "PingjuScript", "FuhuoScript",
                "QiangjinbiScript", "ChoujiangScript", "shuxingScript", "Gold", "Diamond");
            Hide(g, "QiangjinbiScript", "goldPanel");
            Hide(g, "PauseScript", "pausePanel");
            Hide(g, "WinScript", "shengliPanel");
            Hide(g, "LoseScript", "shibaiPanel");
            Hide(g, "PingjuScript", "pingjuPanel");
            Hide(g, "FuhuoScript", "fuhuoPanel");
            Hide(g, "ChoujiangScript", "choujiangPanel");
            Hide(g, "GameHUDControl", "jisha", "zhandouxiangqingPanel");
            foreach (var (f, m) in new[] { ("fashe", "tuoluozhuan"), ("jiasu", "attackJiasu"), ("hudun", "attackHudun") }) OnClick(g, "GameHUDControl", f, m);
            Root("SkillJoyStick", "ETCJoystick", "SkillJoyStick");
            Dialogs(Root("ScenarioManager", "ScenarioManager"), "ScenarioManager");
            Dialogs(Root("ScenarioManager_YD", "ScenarioManager_YD"), "ScenarioManager_YD");
        }

        static void MapHUD() => Root("MapHUD", "MapHUDControl");
        static void Map3d() { }

        // Scripts put on an object after its children (a prefab's fields are filled as its scripts are added).
        static void Add(GameObject g, params string[] scripts)
        {
            foreach (var s in scripts) if (s != "" && Type(s) is System.Type t) g.AddComponent(t);
        }

        // A child object with the named scripts, put in the script's field (a GameObject or Component field).
        static GameObject Field(GameObject g, string script, string field, params string[] scripts)
        {
            var c = Child(g, field, scripts);
            var f = Type(script)?.GetField(field);
            if (f != null) Set(g, script, field, f.FieldType == typeof(GameObject) ? c : c.GetComponent(f.FieldType));
            return c;
        }

        // Objects the scene holds inactive: each named GameObject/Component field of the script, or each element of an
        // array field (under a group object named after the field).
        static void Hide(GameObject g, string script, params string[] fields)
        {
            foreach (var name in fields)
            {
                var f = Type(script)?.GetField(name);
                if (f == null) continue;
                var t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
                var p = f.FieldType.IsArray ? Child(g, name) : g;
                Func<string, object> make = n =>
                {
                    var c = Child(p, n);
                    c.SetActive(false);
                    return t == typeof(GameObject) ? c : c.GetComponent(t) ?? c.AddComponent(t);
                };
                if (!f.FieldType.IsArray) { Set(g, script, name, make(name)); continue; }
                var a = Array.CreateInstance(t, EngineHost.ArrayLengths.TryGetValue(f.DeclaringType.Name + "." + name, out var n) ? n : 4);
                for (int i = 0; i < a.Length; i++) a.SetValue(make(name + i), i);
                Set(g, script, name, a);
            }
        }

        // A row the script copies: kept under an inactive holder, so only the copies run.
        static GameObject Template(GameObject g, string script, string field, params string[] scripts)
        {
            var h = Child(g, "templates");
            h.SetActive(false);
            var row = Child(h, field, scripts);
            Set(g, script, field, row);
            return row;
        }

        // Four points around the centre of the arena (start points, pickup spots).
        static Transform[] Points(GameObject g, string name) => Enumerable.Range(0, 4).Select(i =>
        {
            var p = Child(g, name + i).transform;
            p.localPosition = new Vector3(i == 0 ? -6 : i == 1 ? 6 : 0, 0, i == 2 ? 6 : i == 3 ? -6 : 0);
            return p;
        }).ToArray();

        // The dialogue box of a scenario manager (a serializable class of UI references): one, with blank objects.
        static void Dialogs(GameObject g, string script)
        {
            var f = Type(script).GetField("dialogModule");
            var t = f.FieldType.GetElementType();
            var m = Activator.CreateInstance(t);
            foreach (var x in t.GetFields())
            {
                var c = Child(g, x.Name);
                x.SetValue(m, x.FieldType == typeof(GameObject) ? c : c.AddComponent(x.FieldType));
            }
            var a = Array.CreateInstance(t, 1);
            a.SetValue(m, 0);
            Set(g, script, "dialogModule", a);
        }

        // A top model: child 0 holds the four part slots, each with a look per part id and the default look last.
        static GameObject Top(GameObject g)
        {
            var tl = Child(g, "tl");
            for (int i = 0; i < 4; i++)
            {
                var part = Child(tl, i.ToString());
                for (int j = 0; j < 9; j++) Child(part, j.ToString()).SetActive(false);
            }
            return g;
        }
    }
}
