// Stand-in for the Unity prefabs of the mail, friends and personal space windows (not in the repository): each window's
// root scripts, and the toggles the prefab holds hidden; the engine's placeholders give the rest.
using System.Linq;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static readonly string[] SocialPrefabs =
        {
            "youjian/Mail_panel ContentCtr", "youjian/mailObj mailObjScript", "youjian/GetMail mailInfoScript",
            "youjian/SendMail sendMailScript", "haoyou/friend_panel haoyouScript", "haoyou/haoyouObj suijihaoyouObjScript",
            "haoyou/suijihaoyouObj suijihaoyouObjScript", "haoyou/shenqinghaoyouObj suijihaoyouObjScript",
            "haoyou/tianjiahaoyou_panel tianjiahaoyouScript", "haoyou/shanchuhaoyou shanchuhaoyouScript",
            "kongjian/kongjian_panel KongJianPannelInit", "kongjian/YouXiRongYu_OBJ YouXiRongYu_OBJ_Script",
            "kongjian/TuoLuoLieBiao_OBJ TuoLuoLieBiao_OBJ_Script", "kongjian/HaoYouLiuYan_Obj HaoYouLiuYan_Obj_Script",
            "kongjian/JiangLiXiaoXiKuang JiangLiXiaoXiKuangScript", "kongjian/TuoLuoZhanShiLieBiao tuoluoliebiaoScript",
            "kongjian/TuoLuoOBJ zhanshituoluoObjScript", "kongjian/RongyuZhanShiLieBiao RongyuZhanShiLieBiaoScript",
            "kongjian/RongYUOBJ zhanshirongyuObjScript",
        };

        // a mail shows up to three attachments (gold, diamonds, an item); four signal icons (GameData.xinhaoID); a ranked
        // player's card, five stars
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void SocialArrays()
        {
            EngineHost.ArrayLengths["mailInfoScript.fujian"] = EngineHost.ArrayLengths["mailInfoScript.fujianNum"] = 3;
            EngineHost.ArrayLengths["ContentCtr.wangluo"] = EngineHost.ArrayLengths["haoyouScript.wangluo"] = 4;
            EngineHost.ArrayLengths["HeroScript.xx"] = EngineHost.ArrayLengths["HeroScript.xx1"] = 5;
        }

        static GameObject SocialPrefab(string path)
        {
            var e = SocialPrefabs.FirstOrDefault(x => "Prefabs/UI/" + x.Split(' ')[0] == path);
            if (e == null) return null;
            var g = Root(path.Substring(path.LastIndexOf('/') + 1));
            // the space: a background and the header (child 1: own-space buttons, child 5 the visited player's name) before
            // the lists; the claim-all button and the all-claimed mark in a bar of their own
            GameObject bar = null;
            if (path.EndsWith("kongjian_panel"))
            {
                Child(g, "bg");
                var head = Child(g, "header");
                for (int i = 0; i < 6; i++) Child(head, i.ToString());
                bar = Child(g, "lingquBar");
            }
            g.AddComponent(Type(e.Split(' ')[1]));
            if (bar != null)
                foreach (var f in new[] { "yijianlingqu", "yilingqu" }) Set(g, "KongJianPannelInit", f, Child(bar, f));
            // a mail's buttons start hidden: the list shows those the mail allows
            if (path.EndsWith("GetMail"))
                foreach (var f in new[] { "lingquButton", "huifuButton", "shanchuButton" })
                    ((Component)typeof(mailInfoScript).GetField(f).GetValue(g.GetComponent<mailInfoScript>())).gameObject.SetActive(false);
            // the gift toggles start off
            if (path.EndsWith("SendMail"))
                foreach (var f in new[] { "zengsongjinbi", "zengsongzuanshi" })
                    Set(g, "sendMailScript", f, Enumerable.Range(0, 2).Select(i => { var c = Child(g, f + i); c.SetActive(false); return c; }).ToArray());
            return g;
        }
    }
}
