// Stand-in engine (for Unity): the core class declarations (their members are in the files beside this one).
namespace UnityEngine
{
    public sealed partial class GameObject : Object { }
    public partial class Component : Object { }
    public partial class Behaviour : Component { }
    public partial class MonoBehaviour : Behaviour { }
    public partial class Transform : Component { }
    public sealed partial class RectTransform : Transform { }
    public partial class ScriptableObject : Object { }
    public partial class TextAsset : Object { }
}
