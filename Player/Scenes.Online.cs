// The friend room's seat (the online screens' result rows are in Prefabs.cs).
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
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
