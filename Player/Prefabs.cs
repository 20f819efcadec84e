// Stand-in for the Unity prefabs the game loads with Resources.Load<GameObject>(path) (not in the repository): for each
// path whose instances must carry scripts, the prefab's objects and scripts; any other path gets a blank placeholder.
// Also the lengths of the serialized arrays the code indexes by variables (the rest get the engine's default).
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
            foreach (var e in ("GameData.headSprite=12 GameData.xinSprite=8 GameData.kuiSprite=8 GameData.zuoSprite=4 GameData.jianSprite=4 " +
                "GameData.lingjianXin=8 GameData.lingjianKui=8 GameData.lingjianZuo=4 GameData.lingjianJian=4 GameData.xingxing_Xiao=6 " +
                "GameData.xingxing_Da=6 GameData.jiangliIcon=4 GameData.kongjianJiangliIcon=4 GameData.zhudongjineng=9 GameData.beidongjineng=9 " +
                "GameData.itemSprite=12 GameData.chengjiuName=19 Shop.itemNum=5 Shop.itemPrice=5 " +
                "LobbyHUDControl.hongdian=8 LobbyHUDControl.allPaimingSprite=3 LobbyHUDControl.levelLongSprite=8 LobbyHUDControl.levelRenSprite=8 " +
                "LobbyHUDControl.levelNameSprite=8 gerenxinxiScript.xx=5 gerenxinxiScript.xx1=5 xiugaitouxiangScript.headList=12 " +
                "tuoluolingjianScript.myXXbg=6 tuoluolingjianScript.myXX=6 tuoluolingjianScript.xingxingTexiaoLB=6 tuoluolingjianScript.yueliangTexiaoLB=6 " +
                "tuoluolingjianScript.taiyangTexiaoLB=6 tuoluolingjianScript.lingjianIconBg=4 tuoluolingjianScript.zuzhuangBiaoqian=4 " +
                "tuoluolingjianScript.zuzhuangBiaoqian1=4 tuoluolingjianScript.upStarXXbg=6 tuoluolingjianScript.upStarXX=6 tuoluolingjianScript.expTexiao=5 " +
                "Pipeifangjian.pipeiText=3 Pipeifangjian.pipeichenggongPanel=3 Pipeifangjian.pipeichenggongHead1v1=2 Pipeifangjian.pipeichenggongHeadKuang1v1=2 " +
                "Pipeifangjian.pipeichenggongName1v1=2 Pipeifangjian.pipeichenggongHead2v2=4 Pipeifangjian.pipeichenggongHeadKuang2v2=4 " +
                "Pipeifangjian.pipeichenggongName2v2=4 Pipeifangjian.pipeichenggongHeadLuandou=4 Pipeifangjian.pipeichenggongHeadKuangLuandou=4 " +
                "Pipeifangjian.pipeichenggongNameLuandou=4 ScenarioManager_YD.im_text=5 LoadingHUDControl.panel=3 PlayerAmiCtro.aims=8 " +
                "haoyouScript.wangluo=4 renwuScript.wangluo=4 chengjiuScript.wangluo=4 ContentCtr.wangluo=4 qiandaoScript.day=7 " +
                "tuoluolingjianScript.xingxingTexiao=6 tuoluolingjianScript.yueliangTexiao=6 tuoluolingjianScript.taiyangTexiao=6").Split(' '))
                EngineHost.ArrayLengths[e.Split('=')[0]] = int.Parse(e.Split('=')[1]);
        }

        static GameObject Prefab(string path)
        {
            var name = path.Substring(path.LastIndexOf('/') + 1);
            if (path == "Prefabs/NewPlayer") return NewPlayer();
            if (path.StartsWith("Prefabs/map/TLSC_")) return Root(name, "SceneCtro");
            if (path.StartsWith("Prefabs/map/TLSD")) return Arena(name);
            if (path.StartsWith("Prop/") && !path.EndsWith("Eff"))
            {
                var p = Root(name, "PropCtro", "UnityEngine.SphereCollider");
                p.GetComponent<SphereCollider>().isTrigger = true;
                return p;
            }
            var social = SocialPrefab(path);
            if (social != null) return social;
            var ui = path.StartsWith("Prefabs/UI/") ? path.Substring(11) : path;
            foreach (var e in UI.Split(' '))
                if (e.Split('=')[0] == ui) return Root(name, e.Split('=')[1].Split(','));
            return null;
        }

        // The UI windows and list rows the game instantiates, with the scripts on their roots.
        const string UI = "haoyou/friend_panel=haoyouScript qiandao/DayAward_panel=qiandaoScript chengjiu/chengjiu_panel=chengjiuScript " +
            "renwu/renwu_panel=renwuScript youjian/Mail_panel=ContentCtr kongjian/kongjian_panel=KongJianPannelInit " +
            "haoyouduizhan/haoyouduizhan_panel=haoyouduizhanScript level/GuanKaJianJie=levelInfoScript level/YingChuang_Kuang=yingchuangScript " +
            "duanwei/tishengduanwei=tishengduanweiScript haoyouduizhan/HaoYouYaoQingXiaoXi=tongyiduizhanScript " +
            "haoyouduizhan/HaoYouBG_Obj=HaoYouBG_Obj_Script yindao/yindaoTishi=yindaoTishiScript youjian/SendMail=sendMailScript " +
            "youjian/mailObj=mailObjScript youjian/GetMail=mailInfoScript haoyou/haoyouObj=suijihaoyouObjScript " +
            "haoyou/shenqinghaoyouObj=suijihaoyouObjScript haoyou/suijihaoyouObj=suijihaoyouObjScript haoyou/shanchuhaoyou=shanchuhaoyouScript " +
            "haoyou/tianjiahaoyou_panel=tianjiahaoyouScript renwu/renwuObj=renwuObjScript chengjiu/chengjiuObj=chengjiuObjScript " +
            "kongjian/YouXiRongYu_OBJ=YouXiRongYu_OBJ_Script kongjian/TuoLuoLieBiao_OBJ=TuoLuoLieBiao_OBJ_Script " +
            "kongjian/HaoYouLiuYan_Obj=HaoYouLiuYan_Obj_Script kongjian/RongYUOBJ=zhanshirongyuObjScript " +
            "kongjian/RongyuZhanShiLieBiao=RongyuZhanShiLieBiaoScript kongjian/TuoLuoOBJ=zhanshituoluoObjScript " +
            "kongjian/TuoLuoZhanShiLieBiao=tuoluoliebiaoScript kongjian/GuiZe_Kung=GuiZeScript kongjian/JiangLiXiaoXiKuang=JiangLiXiaoXiKuangScript " +
            "fenjie/fenjie_panel=tuoluofenjieScript Markting/Markting=Libao Shop/GouMaiDaoJu_Kuang=GouMaiDaoJuScript " +
            "huodejiangli/HuoDeJiangLi_Kuang=InitHuoDeJiangLi Prefabs/PowerCube=powerEffToPlayer";

        // A fighting top: the scripts on its root, the model (tuoluo/tl/four part slots) and the shell collider three levels down.
        static GameObject NewPlayer()
        {
            var g = new GameObject("NewPlayer");
            var t = Sub(g, "tuoluo");
            var tl = Top(t).transform.GetChild(0);
            Sub(tl.gameObject, "kui", "PlayerCollosionCtro", "UnityEngine.SphereCollider").tag = "PlayerKui";
            Add(g, "MyPlayer", "tuoluoShuxingScript", "UnityEngine.CharacterController");
            Set(g, "MyPlayer", "tuoLuo", t.transform);
            Set(g, "PlayerRotate", "toupie", tl);
            return g;
        }

        // The arena floor with its four walls.
        static GameObject Arena(string name)
        {
            var g = new GameObject(name);
            for (int i = 0; i < 5; i++)
            {
                var b = Sub(g, i == 0 ? "floor" : "wall" + i, "UnityEngine.BoxCollider").GetComponent<BoxCollider>();
                b.size = i == 0 ? new Vector3(30, 1, 30) : i < 3 ? new Vector3(1, 4, 30) : new Vector3(30, 4, 1);
                b.transform.localPosition = i == 0 ? new Vector3(0, -0.5f, 0) : new Vector3(i == 1 ? -15 : i == 2 ? 15 : 0, 2, i == 3 ? -15 : i == 4 ? 15 : 0);
                if (i > 0) b.gameObject.tag = "PlaneWall";
            }
            return g;
        }
    }
}
