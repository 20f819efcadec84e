// Stand-in for the Unity prefabs of the achievement, daily mission and sign-in windows (not in the repository): the
// scripts their roots carry; the engine's placeholders give the rest.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static GameObject ProgressPrefab(string path, string name) => path switch
        {
            "Prefabs/UI/chengjiu/chengjiu_panel" => Root(name, "chengjiuScript"),
            "Prefabs/UI/chengjiu/chengjiuObj" => Root(name, "chengjiuObjScript"),
            "Prefabs/UI/renwu/renwu_panel" => Root(name, "renwuScript"),
            "Prefabs/UI/renwu/renwuObj" => Root(name, "renwuObjScript"),
            "Prefabs/UI/qiandao/DayAward_panel" => Root(name, "qiandaoScript"),
            _ => null
        };
    }
}
