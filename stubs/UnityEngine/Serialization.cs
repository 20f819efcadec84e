// Stand-in engine (for Unity): what a scene or prefab would hold - blank placeholders for serialized fields, table assets from JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.Json;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        internal static int deferring;
        internal static bool makingPrefab;
        internal static readonly List<GameObject> made = new List<GameObject>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        // Runs a builder with Awake/OnEnable held back, then fills the made objects' fields and wakes them, as a scene load does.
        internal static void Build(Action build, bool prefab)
        {
            var outer = made.ToList(); made.Clear();
            bool was = makingPrefab;
            if (prefab) makingPrefab = true; else deferring++;
            try
            {
                try { build(); } catch (Exception e) { Debug.LogException(e); }
                // the blank objects the fill makes are filled in turn, before anything wakes
                for (int i = 0; i < made.Count; i++) foreach (var c in made[i].comps.ToArray()) Serialization.Fill(c);
            }
            finally { if (prefab) makingPrefab = was; else deferring--; }
            var mine = made.ToList(); made.Clear(); made.AddRange(outer);
            foreach (var g in mine) g.pending = false;
            if (!prefab) foreach (var g in mine) if (g.transform.parent == null || !mine.Contains(g.transform.parent.gameObject)) g.Activate();
        }

        internal static GameObject Prefab(string path)
        {
            if (prefabs.TryGetValue(path, out var g) && g) return g;
            Build(() => g = PrefabBuilder?.Invoke(path), true);
            if (g == null) Build(() => g = new GameObject(System.IO.Path.GetFileName(path)), true);
            return prefabs[path] = g;
        }
    }

    static class Serialization
    {
        /// <summary>
        /// Readonly fields pass this test, though Unity does not serialize readonly fields.
        /// </summary>
        internal static bool IsSerialized(FieldInfo f) =>
            !f.IsStatic && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)));

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) yield return f;
        }

        static int depth;
        // Gives a placeholder's script what its inspector would: blank objects named after the fields, table assets, arrays.
        internal static void Fill(Component c)
        {
            // Unity leaves an unassigned object reference empty and creates instances only of
            // lists and its serializable classes. Here such fields get a blank object, a table
            // asset or a script found in the scene, and any generic class with a parameterless
            // constructor, such as a dictionary, is created too.
            if (!(c is MonoBehaviour) || depth > 4) return;
            depth++;
            try
            {
                foreach (var f in Fields(c.GetType()))
                {
                    if (f.IsDefined(typeof(HideInInspector))) continue;
                    var t = f.FieldType;
                    var v = f.GetValue(c);
                    if (t.IsArray)
                    {
                        var e = t.GetElementType();
                        // A null array is given a length from the host table or the code scan,
                        // while Unity gives an unassigned serialized array zero elements.
                        if (v == null) f.SetValue(c, v = Array.CreateInstance(e, Length(f)));
                        if (typeof(Object).IsAssignableFrom(e))
                        {
                            var a = (Array)v;
                            Transform group = null;
                            for (int i = 0; i < a.Length; i++) if (!(a.GetValue(i) is Object o && o)) a.SetValue(Blank(c, e, f.Name + i, () => group ??= Parented(f) ? c.transform.Blank(f.Name) : c.transform), i);
                        }
                    }
                    else if (typeof(Object).IsAssignableFrom(t))
                    {
                        if (!(v is Object o && o)) f.SetValue(c, Blank(c, t, f.Name, () => Parented(f) ? c.transform.Blank(f.Name) : c.transform));
                    }
                    else if (v == null && t == typeof(string)) f.SetValue(c, "");
                    else if (v == null && t.IsClass && t.GetConstructor(Type.EmptyTypes) != null && (t.IsSerializable || t.IsGenericType)) f.SetValue(c, Activator.CreateInstance(t));
                }
            }
            finally { depth--; }
        }

        // A blank object is a child of the script's object; where the code climbs to its parent, it sits in a holder named
        // after the field (one for an array's elements), so that `.parent` finds a container, not the script's object.
        static Object Blank(Component owner, Type t, string name, Func<Transform> under)
        {
            if (typeof(ScriptableObject).IsAssignableFrom(t)) return ScriptableObject.Table(t);
            if (t == typeof(GameObject)) return under().Blank(name).gameObject;
            if (typeof(Component).IsAssignableFrom(t))
            {
                // a game script the scene holds once is the one placed elsewhere in it
                if (typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != typeof(Object).Assembly)
                    foreach (var mb in EngineHost.behaviours) if (t.IsInstanceOfType(mb) && mb && mb.go.asset == owner.go.asset) return mb;
                if (t.IsAbstract) return null;
                return under().Blank(name).gameObject.GetComponent(t);
            }
            if (t.IsAbstract) return null;
            var o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }

        // The host table's length for the array, else one past the highest constant index the code uses (at least 32 for art).
        static int Length(FieldInfo f)
        {
            if (EngineHost.ArrayLengths.TryGetValue(f.DeclaringType.Name + "." + f.Name, out int n)) return n;
            Scan(f.DeclaringType.Assembly);
            n = indices.TryGetValue(f, out n) ? n + 1 : 0;
            // art looked up by an id (sprites, clips...) gets room for the ids the data uses
            var e = f.FieldType.GetElementType();
            return typeof(Object).IsAssignableFrom(e) && !typeof(Component).IsAssignableFrom(e) && e != typeof(GameObject) ? Math.Max(n, 32) : n;
        }

        static readonly Dictionary<FieldInfo, int> indices = new Dictionary<FieldInfo, int>();
        static readonly HashSet<FieldInfo> parented = new HashSet<FieldInfo>();
        static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();
        static Dictionary<short, OpCode> ops;

        // Reads the IL for `field[constant]`: ldfld field; ldc.i4 n; then an element access.
        static void Scan(Assembly asm)
        {
            if (!scanned.Add(asm)) return;
            ops ??= typeof(OpCodes).GetFields().Select(x => (OpCode)x.GetValue(null)).ToDictionary(o => o.Value);
            foreach (var type in asm.GetTypes())
                foreach (var m in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Cast<MethodBase>().Concat(type.GetConstructors(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)))
                {
                    byte[] il;
                    try { il = m.GetMethodBody()?.GetILAsByteArray(); } catch { continue; }
                    if (il == null) continue;
                    var seq = new List<(OpCode op, long arg)>();
                    for (int i = 0; i < il.Length;)
                    {
                        short code = il[i] == 0xFE && i + 1 < il.Length ? (short)(0xFE00 | il[++i]) : il[i];
                        i++;
                        if (!ops.TryGetValue(code, out var op)) break;
                        long arg = 0;
                        int size = op.OperandType switch
                        {
                            OperandType.InlineNone => 0, OperandType.ShortInlineBrTarget or OperandType.ShortInlineI or OperandType.ShortInlineVar => 1,
                            OperandType.InlineVar => 2, OperandType.InlineI8 or OperandType.InlineR => 8,
                            OperandType.InlineSwitch => 4 + 4 * BitConverter.ToInt32(il, i), _ => 4
                        };
                        if (size == 1) arg = op.OperandType == OperandType.ShortInlineI ? (sbyte)il[i] : il[i];
                        else if (size == 4 && op.OperandType != OperandType.InlineSwitch) arg = BitConverter.ToInt32(il, i);
                        i += size;
                        seq.Add((op, arg));
                    }
                    for (int k = 0; k + 2 < seq.Count; k++)
                    {
                        if (seq[k].op != OpCodes.Ldfld && seq[k].op != OpCodes.Ldsfld) continue;
                        int? n = Const(seq[k + 1]);
                        var next = seq[k + 2].op.Name;
                        bool indexed = n != null && (next.StartsWith("ldelem") || next.StartsWith("stelem") || k + 3 < seq.Count && seq[k + 3].op.Name.StartsWith("stelem"));
                        bool parent = Parent(m, seq, k + 1);
                        if (!indexed && !parent) continue;
                        FieldInfo fi;
                        try { fi = m.Module.ResolveField((int)seq[k].arg, type.IsGenericType ? type.GetGenericArguments() : null, null); } catch { continue; }
                        if (indexed) indices[fi] = Math.Max(n.Value, indices.TryGetValue(fi, out var old) ? old : 0);
                        if (parent) parented.Add(fi);
                    }
                }
        }

        // `field[i].transform.parent` and the like: the code climbs from the field's object to its container.
        static bool Parent(MethodBase m, List<(OpCode op, long arg)> seq, int j)
        {
            for (int end = Math.Min(seq.Count, j + 4); j < end; j++)
            {
                var (op, arg) = seq[j];
                if (Const(seq[j]) != null || op.Name.StartsWith("ldelem")) continue;
                if (op != OpCodes.Call && op != OpCodes.Callvirt) return false;
                string name;
                try { name = m.Module.ResolveMethod((int)arg).Name; } catch { return false; }
                if (name == "get_parent") return true;
                if (name != "get_transform" && name != "get_gameObject") return false;
            }
            return false;
        }

        static bool Parented(FieldInfo f)
        {
            Scan(f.DeclaringType.Assembly);
            return parented.Contains(f);
        }

        static int? Const((OpCode op, long arg) x)
        {
            var name = x.op.Name;
            if (name == "ldc.i4" || name == "ldc.i4.s") return (int)x.arg;
            if (name.StartsWith("ldc.i4.") && char.IsDigit(name[7])) return name[7] - '0';
            return null;
        }

        // Fills an object's serialized fields from JSON by name (rows of a table asset).
        internal static object FromJson(object target, JsonElement e)
        {
            foreach (var p in e.EnumerateObject())
            {
                var f = Fields(target.GetType()).FirstOrDefault(x => x.Name == p.Name);
                if (f != null) f.SetValue(target, Value(f.FieldType, p.Value));
            }
            return target;
        }

        static object Value(Type t, JsonElement e)
        {
            if (e.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString()) : Enum.ToObject(t, e.GetInt64());
            if (t == typeof(bool)) return e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0;
            if (t.IsPrimitive || t == typeof(decimal)) return Convert.ChangeType(e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText(), t, System.Globalization.CultureInfo.InvariantCulture);
            if (t.IsArray)
            {
                var items = e.EnumerateArray().Select(x => Value(t.GetElementType(), x)).ToArray();
                var a = Array.CreateInstance(t.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) a.SetValue(items[i], i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var l = (IList)Activator.CreateInstance(t);
                foreach (var x in e.EnumerateArray()) l.Add(Value(t.GetGenericArguments()[0], x));
                return l;
            }
            if (typeof(Object).IsAssignableFrom(t)) { var o = (Object)Activator.CreateInstance(t, true); o.name = e.ToString(); return o; }
            return FromJson(Activator.CreateInstance(t, true), e);
        }
    }
}
