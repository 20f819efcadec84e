// The online screens: the result panels' rows (two in 1v1, four in 2v2 and the free-for-all), and the friend room's seat.
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        [ModuleInitializer]
        internal static void OnlineArrays()
        {
            foreach (var f in typeof(WinScript).GetFields())
                foreach (var (mode, n) in new[] { ("1v1", 2), ("2v2", 4), ("Luandou", 4) })
                    if (f.FieldType.IsArray && f.Name.Contains(mode)) EngineHost.ArrayLengths["WinScript." + f.Name] = n;
        }
    

        // A friend room's seat: head, name, a mark and the kick button start hidden; a player in the seat shows them.
        static GameObject OnlinePrefab(string path)
        {
            if (path != "Prefabs/UI/haoyouduizhan/PlayerTouXiang_OBJ") return null;
            var g = Root("PlayerTouXiang_OBJ", "tichuRoomScript");
            foreach (var c in new[] { "head", "name", "mark", "tichu" }) Child(g, c).SetActive(false);
            return g;
        }
    }
}
