// Stand-in for the battle scene's animation events (the clips are missing art): the event at the end of a clip,
// called on the object's scripts once its Animator plays, after the clip's length; and the result panel's star arrays.
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Player
{
    public class ClipEvent : MonoBehaviour
    {
        public string function;
        public float length;
        bool done;

        void Update()
        {
            if (done || GetComponent<Animator>().speed <= 0) return;
            done = true;
            foreach (var mb in GetComponents<MonoBehaviour>()) if (mb.GetType().GetMethod(function) != null) mb.Invoke(function, length);
        }
    }

    public static partial class Scenes
    {
        // The single-player result's three stars.
        [ModuleInitializer]
        internal static void BattleArrays()
        {
            foreach (var f in new[] { "xxBg", "xx", "xx1" }) EngineHost.ArrayLengths["WinScript." + f] = 3;
        }

        // The camera's intro path ends in pathFinish.
        static void ClipEvent(GameObject g, string function, float length)
        {
            var e = g.AddComponent<ClipEvent>();
            e.function = function;
            e.length = length;
        }
    }
}
