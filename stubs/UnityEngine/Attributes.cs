// Stand-in engine (for Unity): the inspector and editor attributes (no effect here but RequireComponent and the serialized-field rules).
using System;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal Type t0, t1;
        public RequireComponent(Type a) { t0 = a; }
        public RequireComponent(Type a, Type b) { t0 = a; t1 = b; }
    }
}
