// Stand-in engine (for Unity): core type declarations, filled in by the files beside this one.
using System;
namespace UnityEngine
{
    public partial class Object { }
    public sealed partial class GameObject : Object { }
    public partial class Component : Object { }
    public partial class Behaviour : Component { }
    public partial class MonoBehaviour : Behaviour { }
    public partial class Transform : Component { }
    public sealed partial class RectTransform : Transform { }
    public partial class ScriptableObject : Object { }
    public partial class TextAsset : Object { }
    public partial class YieldInstruction { }
    public sealed partial class Coroutine : YieldInstruction { }
    public sealed partial class WaitForSeconds : YieldInstruction { }
    public sealed partial class WaitForEndOfFrame : YieldInstruction { }
    public sealed partial class WaitForFixedUpdate : YieldInstruction { }
    // Anything yieldable that waits (WWW, UnityWebRequest's operation...) derives this: the coroutine resumes once keepWaiting is false.
    public abstract class CustomYieldInstruction : System.Collections.IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public partial class AsyncOperation : YieldInstruction { }
    public static partial class Time { }
    public static partial class Debug { }
    public static partial class Application { }
    public static partial class Resources { }
    public static partial class PlayerPrefs { }
    public static partial class EngineHost { }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string h) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    public class MultilineAttribute : Attribute { public MultilineAttribute() { } public MultilineAttribute(int l) { } }
    public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
    public class ExecuteInEditMode : Attribute { }
    public class DisallowMultipleComponent : Attribute { }
    public class ContextMenu : Attribute { public ContextMenu(string n) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
    public class CreateAssetMenuAttribute : Attribute { public string fileName, menuName; public int order; }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public Type t0, t1; public RequireComponent(Type a) { t0 = a; } public RequireComponent(Type a, Type b) { t0 = a; t1 = b; } }
}
namespace UnityEngine.SceneManagement
{
    public static partial class SceneManager { }
    public partial struct Scene { }
    public enum LoadSceneMode { Single, Additive }
}
