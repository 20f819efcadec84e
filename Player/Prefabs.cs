// Stand-in for the Unity prefabs the game loads with Resources.Load<GameObject>(path) (not in the repository): for each
// path whose instances must carry scripts, the prefab's objects and scripts; any other path gets a blank placeholder.
// Also the lengths of the serialized arrays the code indexes by variables (the rest get the engine's default).
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // Hooks the prefab table into the engine when the host's assembly loads.
        [ModuleInitializer]
        internal static void Hook()
        {
            EngineHost.PrefabBuilder = Prefab;
            foreach (var e in ("Shop.itemNum=5 Shop.itemPrice=5 LobbyHUDControl.hongdian=8 gerenxinxiScript.xx=5 gerenxinxiScript.xx1=5 " +
                "xiugaitouxiangScript.headList=12 tuoluolingjianScript.myXXbg=6 tuoluolingjianScript.myXX=6 " +
                "tuoluolingjianScript.xingxingTexiaoLB=6 tuoluolingjianScript.yueliangTexiaoLB=6 " +
                "tuoluolingjianScript.taiyangTexiaoLB=6 tuoluolingjianScript.zuzhuangBiaoqian=4 " +
                "tuoluolingjianScript.zuzhuangBiaoqian1=4 tuoluolingjianScript.upStarXXbg=6 " +
                "tuoluolingjianScript.upStarXX=6 tuoluolingjianScript.expTexiao=5 Pipeifangjian.pipeiText=3 " +
                "Pipeifangjian.pipeichenggongPanel=3 Pipeifangjian.pipeichenggongHead1v1=2 " +
                "Pipeifangjian.pipeichenggongHeadKuang1v1=2 Pipeifangjian.pipeichenggongName1v1=2 " +
                "Pipeifangjian.pipeichenggongHead2v2=4 Pipeifangjian.pipeichenggongHeadKuang2v2=4 " +
                "Pipeifangjian.pipeichenggongName2v2=4 Pipeifangjian.pipeichenggongHeadLuandou=4 " +
                "Pipeifangjian.pipeichenggongHeadKuangLuandou=4 Pipeifangjian.pipeichenggongNameLuandou=4 " +
                "ScenarioManager_YD.im_text=5 LoadingHUDControl.panel=3 PlayerAmiCtro.aims=8 " +
                "Pipeifangjian.pipeiTimeText=3 tishengduanweiScript.texiao=8 tuoluolingjianScript.itemNum=5 " +
                "renwuScript.wangluo=4 chengjiuScript.wangluo=4 qiandaoScript.day=7 " +
                "tuoluolingjianScript.xingxingTexiao=6 tuoluolingjianScript.yueliangTexiao=6 " +
                "tuoluolingjianScript.taiyangTexiao=6 Libao.libao=5").Split(' '))
                EngineHost.ArrayLengths[e.Split('=')[0]] = int.Parse(e.Split('=')[1]);
            // the result panels' rows: two players in 1v1, four in 2v2 and free-for-all
            foreach (var f in Type("WinScript").GetFields())
                if (f.FieldType.IsArray && (f.Name.Contains("1v1") || f.Name.Contains("2v2") || f.Name.Contains("Luandou")))
                    EngineHost.ArrayLengths["WinScript." + f.Name] = f.Name.Contains("1v1") ? 2 : 4;
        }

        static GameObject Prefab(string path)
        {
            var name = path.Substring(path.LastIndexOf('/') + 1);
            if (path == "Prefabs/NewPlayer") return NewPlayer();
            if (path.StartsWith("Prefabs/map/TLSC_")) return Root(name, "SceneCtro");
            if (path.StartsWith("Prefabs/map/TLSD")) return Arena(name);
            // pickups and skill hitboxes: a trigger with the script
            if (path.StartsWith("Prop/") && !path.EndsWith("Eff") || path.StartsWith("Skill/Skill0") || path == "Skill/SkillReady02")
            {
                var p = Root(name, path[0] == 'P' ? "PropCtro" : "Skill" + path.Substring(path.Length - 2), "UnityEngine.SphereCollider");
                var c = p.GetComponent<SphereCollider>();
                (c.isTrigger, c.radius) = (true, path[0] == 'P' ? 0.5f : 1.5f);
                return p;
            }
            var social = SocialPrefab(path) ?? OnlinePrefab(path);
            if (social != null) return social;
            var ui = path.StartsWith("Prefabs/UI/") ? path.Substring(11) : path;
            foreach (var e in UI.Split(' '))
                if (e.Split('=')[0] == ui)
                {
                    var g = Root(name, e.Split('=')[1].Split(','));
                    // the gift window holds its five packs hidden until init shows one; an achievement row holds its claim
                    // button, go-to button and claimed mark (children 4-6) hidden until addItem shows one
                    if (ui == "Markting/Markting") foreach (var p in g.GetComponent<Libao>().libao) p.SetActive(false);
                    if (ui == "chengjiu/chengjiuObj") for (int i = 0; i < 7; i++) Child(g, i.ToString()).SetActive(i < 4);
                    return g;
                }
            return null;
        }

        // The UI windows and list rows the game instantiates, with the scripts on their roots.
        const string UI = "qiandao/DayAward_panel=qiandaoScript chengjiu/chengjiu_panel=chengjiuScript renwu/renwu_panel=renwuScript " +
            "renwu/renwuObj=renwuObjScript chengjiu/chengjiuObj=chengjiuObjScript haoyouduizhan/haoyouduizhan_panel=haoyouduizhanScript level/GuanKaJianJie=levelInfoScript " +
            "level/YingChuang_Kuang=yingchuangScript duanwei/tishengduanwei=tishengduanweiScript " +
            "haoyouduizhan/HaoYouYaoQingXiaoXi=tongyiduizhanScript haoyouduizhan/HaoYouBG_Obj=HaoYouBG_Obj_Script " +
            "yindao/yindaoTishi=yindaoTishiScript kongjian/GuiZe_Kung=GuiZeScript " +
            "fenjie/fenjie_panel=tuoluofenjieScript Markting/Markting=Libao Shop/GouMaiDaoJu_Kuang=GouMaiDaoJuScript " +
            "huodejiangli/HuoDeJiangLi_Kuang=InitHuoDeJiangLi Prefabs/PowerCube=powerEffToPlayer";

        // A fighting top: the scripts on its root, the model (tuoluo/tl/four part slots) and the shell collider three levels down.
        static GameObject NewPlayer()
        {
            var g = new GameObject("NewPlayer");
            var t = Child(g, "tuoluo");
            var tl = Top(t).transform.GetChild(0);
            Child(tl.gameObject, "kui", "PlayerCollosionCtro", "UnityEngine.SphereCollider").tag = "PlayerKui";
            Add(g, "MyPlayer", "tuoluoShuxingScript", "UnityEngine.CharacterController");
            Set(g, "MyPlayer", "tuoLuo", t.transform);
            Set(g, "PlayerRotate", "toupie", tl);
            return g;
        }

        // The arena (wide enough that the first level's guide pickup at (14, -9) lies inside the two-player map's 0.7 scale): floor, walls (one elastic), a speed-up and a slow-down belt and a jump pad (raised plates, tagged).
        // Floor and walls are thick and the walls reach below the floor and high above it, so a top knocked into a wall is pushed back into the arena, never down through the floor or over the top.
        static GameObject Arena(string name)
        {
            var g = new GameObject(name);
            foreach (var e in ("floor,,0,-5,0,44,10,44 PlaneWall,,23.5,15,0,4,50,44 PlaneWall,,0,15,23.5,44,50,4 PlaneWall,,0,15,-23.5,44,50,4 " +
                "ElasticWall,WallProp,-23.5,15,0,4,50,44 SpeedUpBelt,Trap_JiaSuDai,0,-0.4,-8,8,1,2 SpeedCutBelt,Trap_JianSuDai,0,-0.4,8,8,1,2 " +
                "ElasticTrap,Trap_TiaoChuang,8,-0.4,0,2,1,2").Split(' '))
            {
                var v = e.Split(',');
                var f = v.Skip(2).Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                var o = Child(g, v[0], "UnityEngine.BoxCollider");
                if (v[0] != "floor") o.tag = v[0];
                Add(o, v[1]);
                o.transform.localPosition = new Vector3(f[0], f[1], f[2]);
                o.GetComponent<BoxCollider>().size = new Vector3(f[3], f[4], f[5]);
            }
            return g;
        }
    }
}
