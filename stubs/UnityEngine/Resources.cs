// Stand-in for the Unity engine: Resources.Load — text assets, views (prefabs) read from plain view files, blank placeholders for missing art.
//
// Files live in <AppContext.BaseDirectory>/Resources/:
//   <path>.json or <path>.txt  -> TextAsset (text, name = last part of the path)
//   <path>.prefab              -> GameObject, built from the view file below
//   anything else              -> missing art: a blank placeholder of the asked type, named after the last part of the path
//                                 (a GameObject carrying a SpriteRenderer with a blank Sprite so named, a Sprite, Texture2D, AudioClip...).
//   A missing TextAsset is null.
// Loaded views and placeholders are assets: cached per path, not in the scene, they get no messages until Instantiate'd.
//
// View file format: an indented tree, 2 spaces per level, one node a line; the first line is the root.
//   Name [-] [: Component, Component(member=value, member=value), ...]
//   - `-` after the name: the node starts inactive. Every node has a RectTransform.
//   - Component: a class deriving from Component, by simple name (or full name with namespace), from any loaded assembly
//     (the game's own classes are in assembly Game). Listing RectTransform or Transform names the node's own transform.
//   - member: of a game class, a public field; of an engine class, a field or settable property. value is one of:
//       12, -1.5, true, false, null, "text" (with \" and \\ escapes), an enum member name,
//       a node path inside this view ("." = the root, "a/b" = below the root, as Transform.Find) binding that node's
//       GameObject, its Transform, or its component of the member's type,
//       "name" for an asset member (Sprite, Texture, Material, AudioClip, Font...): a blank asset so named,
//       [v, v, ...] for an array or List.
//       (field=v, field=v) for an object of a [Serializable] class, e.g. an element of such a list.
//   - Public fields of engine types (GameObject, Transform, RectTransform, Text, Image, Button...) of the game's components
//     that the view leaves unbound get a blank child node named after the field, carrying that type (missing art).
//     Fields typed as the game's own components stay null unless bound; unbound arrays/Lists are empty, unbound strings "",
//     unbound [Serializable] plain classes (AnimationCurve...) a new instance.
//   - Blank lines and lines starting with # are skipped.
// Example:
//   LoginUI : LoginUI(startBtn=Bg/Start, tips=[Bg/Tip1, Bg/Tip2], version="1.0")
//     Bg : Image(sprite="login_bg")
//       Start : Button, Image
//       Tip1 : Text(text="hello")
//       Tip2 - : Text
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        internal static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        internal static Object Load(string path, Type type)
        {
            if (cache.TryGetValue(path, out var hit) && hit != null && type.IsInstanceOfType(hit)) return hit;
            var loaded = LoadUncached(path, type);
            if (loaded != null) cache[path] = loaded;
            return loaded;
        }

        static Object LoadUncached(string path, Type type)
        {
            string file = Path.Combine(Folder, path);
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(Object) || type == typeof(TextAsset))
                foreach (var ext in new[] { ".json", ".txt" })
                    if (File.Exists(file + ext)) return new TextAsset(File.ReadAllText(file + ext)) { name = last };
            if (type == typeof(TextAsset)) return null;
            if ((type == typeof(Object) || type == typeof(GameObject)) && File.Exists(file + ".prefab"))
                return ViewLoader.Load(file + ".prefab", last);
            return Placeholder(type == typeof(Object) ? typeof(GameObject) : type, last);
        }

        // Blank stand-in for missing art.
        internal static Object Placeholder(Type type, string name)
        {
            if (type == typeof(GameObject))
            {
                var go = new GameObject(name, true, true);
                go.Attach(new SpriteRenderer { sprite = new Sprite { name = name } });
                return go;
            }
            if (type == typeof(Sprite)) return new Sprite { name = name };
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(4, 4) { name = name };
            if (type == typeof(Material)) return new Material(Shader.Find("")) { name = name };
            if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                var go = new GameObject(name, true, true);
                return go.AddComponent(type);
            }
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        internal static void ClearCache() => cache.Clear();
    }

    internal static class ViewLoader
    {
        class Node { public GameObject go; public int depth; }

        internal static GameObject Load(string file, string viewName)
        {
            try { return Build(File.ReadAllLines(file)); }
            catch (FormatException e) { throw new FormatException($"{file}: {e.Message}", e); }
        }

        static GameObject Build(string[] lines)
        {
            var stack = new List<Node>();
            GameObject root = null;
            var bindings = new List<(Component comp, string args, int line)>();
            var created = new List<Component>();
            for (int n = 0; n < lines.Length; n++)
            {
                string raw = lines[n].TrimEnd();
                string text = raw.TrimStart();
                if (text.Length == 0 || text.StartsWith("#")) continue;
                int indent = raw.Length - text.Length;
                if (indent % 2 != 0) throw new FormatException($"line {n + 1}: indent is not a multiple of 2");
                int depth = indent / 2;

                int colon = text.IndexOf(" :", StringComparison.Ordinal);
                string head = (colon < 0 ? text : text.Substring(0, colon)).Trim();
                string comps = colon < 0 ? "" : text.Substring(colon + 2).Trim();
                bool inactive = head.EndsWith(" -") || head == "-";
                if (inactive) head = head.Substring(0, head.Length - 1).TrimEnd();

                var go = new GameObject(head, true, true) { activeSelfFlag = !inactive };
                if (root == null)
                {
                    if (depth != 0) throw new FormatException($"line {n + 1}: the root must not be indented");
                    root = go;
                }
                else
                {
                    while (stack.Count > 0 && stack[stack.Count - 1].depth >= depth) stack.RemoveAt(stack.Count - 1);
                    if (stack.Count == 0 || stack[stack.Count - 1].depth != depth - 1) throw new FormatException($"line {n + 1}: bad indent, or a second root");
                    Transform p = stack[stack.Count - 1].go.transform;
                    go.transform.parentT = p;
                    p.children.Add(go.transform);
                }
                stack.Add(new Node { go = go, depth = depth });

                foreach (var spec in SplitTop(comps, ','))
                {
                    int paren = spec.IndexOf('(');
                    string typeName = (paren < 0 ? spec : spec.Substring(0, paren)).Trim();
                    string args = paren < 0 ? "" : spec.Substring(paren + 1, spec.LastIndexOf(')') - paren - 1);
                    Type type = FindType(typeName, n + 1);
                    Component c;
                    if (typeof(Transform).IsAssignableFrom(type)) c = go.transform;
                    else { c = (Component)Activator.CreateInstance(type, true); go.Attach(c); created.Add(c); }
                    if (args.Trim().Length > 0) bindings.Add((c, args, n + 1));
                }
            }
            if (root == null) throw new FormatException("empty view");

            foreach (var (comp, args, line) in bindings)
                foreach (var arg in SplitTop(args, ','))
                {
                    int eq = arg.IndexOf('=');
                    if (eq < 0) throw new FormatException($"line {line}: '{arg}' is not member=value");
                    string member = arg.Substring(0, eq).Trim();
                    string value = arg.Substring(eq + 1).Trim();
                    SetMember(comp, member, value, root, line);
                }

            foreach (var c in created) FillUnbound(c);
            return root;
        }

        // Parts separated by sep outside brackets, parentheses and quotes.
        static List<string> SplitTop(string s, char sep)
        {
            var parts = new List<string>();
            int level = 0, start = 0; bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (quoted) { if (ch == '\\') i++; else if (ch == '"') quoted = false; continue; }
                if (ch == '"') quoted = true;
                else if (ch == '(' || ch == '[') level++;
                else if (ch == ')' || ch == ']') level--;
                else if (ch == sep && level == 0) { parts.Add(s.Substring(start, i - start).Trim()); start = i + 1; }
            }
            string lastPart = s.Substring(start).Trim();
            if (lastPart.Length > 0) parts.Add(lastPart);
            return parts;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        static Type FindType(string name, int line)
        {
            if (types.TryGetValue(name, out var t)) return t;
            var all = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
                .Where(x => typeof(Component).IsAssignableFrom(x) && !x.IsAbstract && !x.IsGenericTypeDefinition).ToList();
            var found = all.Where(x => x.FullName == name).ToList();
            if (found.Count == 0) found = all.Where(x => x.Name == name).ToList();
            if (found.Count != 1)
                throw new FormatException($"line {line}: component type '{name}' " + (found.Count == 0 ? "not found" : "is ambiguous: " + string.Join(", ", found.Select(x => x.FullName))));
            return types[name] = found[0];
        }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void SetMember(Component comp, string member, string value, GameObject root, int line)
        {
            for (Type t = comp.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(member, Members | BindingFlags.DeclaredOnly);
                // A game class keeps only public fields through Instantiate, so only those are bound.
                if (t.Assembly != typeof(Object).Assembly && (f == null || !Cloner.Serialized(f)))
                {
                    if (f != null || t.GetProperty(member, Members | BindingFlags.DeclaredOnly) != null)
                        throw new FormatException($"line {line}: {t.Name}.{member} is not a public field");
                    continue;
                }
                if (f != null) { f.SetValue(comp, Parse(value, f.FieldType, root, line)); return; }
                var p = t.GetProperty(member, Members | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(comp, Parse(value, p.PropertyType, root, line)); return; }
            }
            throw new FormatException($"line {line}: {comp.GetType().Name} has no member '{member}'");
        }

        static object Parse(string s, Type type, GameObject root, int line)
        {
            if (s == "null") return null;
            if (s.StartsWith("["))
            {
                if (!s.EndsWith("]")) throw new FormatException($"line {line}: unclosed list {s}");
                Type elem = ElementType(type) ?? throw new FormatException($"line {line}: a list given for a {type.Name}");
                var items = SplitTop(s.Substring(1, s.Length - 2), ',').Select(x => Parse(x, elem, root, line)).ToList();
                if (type.IsArray)
                {
                    var a = Array.CreateInstance(elem, items.Count);
                    for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                    return a;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in items) list.Add(item);
                return list;
            }
            if (s.StartsWith("(") && s.EndsWith(")"))
            {
                object o = Activator.CreateInstance(type, true);
                foreach (var arg in SplitTop(s.Substring(1, s.Length - 2), ','))
                {
                    int eq = arg.IndexOf('=');
                    var f = eq < 0 ? null : type.GetField(arg.Substring(0, eq).Trim(), Members);
                    if (f == null) throw new FormatException($"line {line}: '{arg}' is not a field=value of {type.Name}");
                    f.SetValue(o, Parse(arg.Substring(eq + 1).Trim(), f.FieldType, root, line));
                }
                return o;
            }
            if (s.StartsWith("\""))
            {
                string str = Unquote(s, line);
                if (type == typeof(string) || type == typeof(object)) return str;
                if (typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
                    return Resources.Placeholder(type, str);
                throw new FormatException($"line {line}: a string given for a {type.Name}");
            }
            if (type == typeof(bool)) return s == "true" ? true : s == "false" ? false : throw new FormatException($"line {line}: '{s}' is not true/false");
            if (type.IsEnum) return Enum.Parse(type, s);
            if (type.IsPrimitive) return Convert.ChangeType(double.Parse(s, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(type))
            {
                Transform t = s == "." ? root.transform : root.transform.Find(s);
                if (t == null) throw new FormatException($"line {line}: no node '{s}' in this view");
                if (type == typeof(GameObject)) return t.gameObject;
                if (type.IsInstanceOfType(t)) return t;
                var c = t.gameObject.GetComponent(type);
                if (c == null) throw new FormatException($"line {line}: node '{s}' has no {type.Name}");
                return c;
            }
            throw new FormatException($"line {line}: cannot read '{s}' as {type.Name}");
        }

        static Type ElementType(Type t) =>
            t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        static string Unquote(string s, int line)
        {
            if (s.Length < 2 || !s.EndsWith("\"")) throw new FormatException($"line {line}: unclosed string {s}");
            var sb = new StringBuilder();
            for (int i = 1; i < s.Length - 1; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length - 1) i++;
                sb.Append(s[i]);
            }
            return sb.ToString();
        }

        static bool IsEngineComponent(Type t) =>
            t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Object).Assembly && !t.IsAbstract
                                        && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour));

        // Unbound public fields of a game component: engine objects get a blank child, lists are empty, strings "".
        static void FillUnbound(Component c)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(Members | BindingFlags.DeclaredOnly))
                {
                    if (!Cloner.Serialized(f) || f.GetValue(c) != null) continue;
                    Type ft = f.FieldType;
                    if (IsEngineComponent(ft))
                    {
                        var child = new GameObject(f.Name, true, true);
                        child.transform.parentT = c.transform;
                        c.transform.children.Add(child.transform);
                        object v = ft == typeof(GameObject) ? child : typeof(Transform).IsAssignableFrom(ft) ? child.transform : (object)child.AddComponent(ft);
                        f.SetValue(c, v);
                    }
                    else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ElementType(ft) != null) f.SetValue(c, Activator.CreateInstance(ft));
                    else if (ft == typeof(string)) f.SetValue(c, "");
                    else if (Cloner.Serializable(ft) && ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && !typeof(Events.UnityEventBase).IsAssignableFrom(ft))
                        f.SetValue(c, Activator.CreateInstance(ft, true));
                }
        }
    }
}
