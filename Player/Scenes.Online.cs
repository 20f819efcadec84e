// The online result panels' rows: two in 1v1, four in 2v2 and the free-for-all.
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
    }
}
