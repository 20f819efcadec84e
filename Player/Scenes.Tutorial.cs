// Stand-in for the Unity scenes: the inspector's onClick calls of the buttons the guide's click prompts wait for.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        // The Button on the object in the script's field calls the script's method, as the scene sets it.
        static void OnClick(GameObject g, string script, string field, string method)
        {
            var c = g.GetComponent(Type(script));
            Field(g, script, field, "UnityEngine.UI.Button").GetComponent<Button>().onClick.AddListener(() => c.GetType().GetMethod(method).Invoke(c, null));
        }
    }
}
