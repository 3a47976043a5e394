// The host: does what Unity and the platform would do (starts the game server stand-in on the settings' port,
// hands the sign-in stand-in to MobileSDK, creates the GameManager object, runs the frame loop), then reads
// commands, one a line, from the script file argument or standard input:
//   wait S | call Type.Member[.Member...] [args] | call @path:Component.Method [args] | spawn resourcePath [parentPath]
//   click path | show [path]
// Arguments: numbers, true/false, null, enum names, "text", (x,y[,z]), {..}/[..] JSON, @path, @path:Type, $.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using LitJson;
using UnityEngine;

public static class Program
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
    static readonly Assembly[] assemblies = { typeof(GameManager).Assembly, typeof(GameObject).Assembly, typeof(GameServer).Assembly };
    static object last;

    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        string dir = AppContext.BaseDirectory;
        JsonData settings = JsonMapper.ToObject(File.ReadAllText(Path.Combine(dir, "Resources", "ApplicationConfig.json")));
        GameServer server = new GameServer((int)settings["topSLBServers"][0]["port"], Path.Combine(dir, "PlayerData.json"));
        server.Start();
        MobileSDK.SetInterface(new SignInSdk("fb_10001"));
        new GameObject("GameManager").AddComponent<GameManager>();
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string line;
        while ((line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                PrintException(e);
            }
        }
        server.Stop();
        return 0;
    }

    static void Run(string line)
    {
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        List<string> words = Tokenize(rest);
        switch (verb)
        {
            case "wait":
                Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "call":
                last = Call(words[0], words.Skip(1).ToList());
                Print(null, last, "", 0);
                break;
            case "spawn":
                GameObject prefab = Resources.Load<GameObject>(words[0]);
                if (prefab == null)
                {
                    throw new ArgumentException("no view at Resources/" + words[0]);
                }
                GameObject copy = UnityEngine.Object.Instantiate(prefab, words.Count > 1 ? FindObject(words[1]).transform : null);
                last = copy;
                Console.WriteLine(PathOf(copy));
                break;
            case "click":
                Click(FindObject(words[0]));
                break;
            case "show":
                if (words.Count > 0)
                {
                    Show(FindObject(words[0]), "");
                }
                else
                {
                    foreach (GameObject root in Engine.Roots)
                    {
                        Show(root, "");
                    }
                }
                break;
            default:
                Console.WriteLine("unknown command: " + verb);
                break;
        }
    }

    /// <summary>Runs frames one by one; an exception in a frame is printed once and the frames go on.</summary>
    static void Wait(float seconds)
    {
        HashSet<string> seen = new HashSet<string>();
        int frames = (int)Math.Ceiling(seconds / Engine.FrameTime - 1e-4);
        for (int i = 0; i < frames; i++)
        {
            try
            {
                Engine.Frame(Engine.FrameTime);
            }
            catch (Exception e)
            {
                if (seen.Add(e.GetType().Name + e.Message))
                {
                    PrintException(e);
                }
            }
        }
    }

    // ---- call ----

    static object Call(string target, List<string> args)
    {
        object obj = null;
        Type type;
        string chain;
        if (target.StartsWith("@"))
        {
            int colon = target.IndexOf(':');
            GameObject go = FindObject(target.Substring(1, colon - 1));
            string[] parts = target.Substring(colon + 1).Split('.');
            int n = TypePrefix(parts, out type);
            obj = go.GetComponent(type);
            if (obj == null)
            {
                throw new ArgumentException(target.Substring(1, colon - 1) + " has no " + type.Name);
            }
            chain = string.Join(".", parts.Skip(n));
        }
        else
        {
            string[] parts = target.Split('.');
            int n = TypePrefix(parts, out type);
            chain = string.Join(".", parts.Skip(n));
        }
        string[] members = chain.Split('.');
        for (int i = 0; i < members.Length - 1; i++)
        {
            obj = GetMember(obj, type, members[i]);
            if (obj == null)
            {
                throw new NullReferenceException(members[i] + " is null");
            }
            type = obj.GetType();
        }
        return CallLast(obj, type, members[members.Length - 1], args);
    }

    /// <summary>The longest leading parts that name a type; returns how many parts it took.</summary>
    static int TypePrefix(string[] parts, out Type type)
    {
        for (int n = parts.Length - 1; n > 0; n--)
        {
            type = FindType(string.Join(".", parts.Take(n)));
            if (type != null)
            {
                return n;
            }
        }
        throw new ArgumentException("no type in " + string.Join(".", parts));
    }

    static Type FindType(string name)
    {
        foreach (Assembly a in assemblies)
        {
            foreach (Type t in a.GetTypes())
            {
                if (t.FullName == name || (t.Name == name && !t.IsNested))
                {
                    return t;
                }
            }
        }
        return null;
    }

    static object GetMember(object obj, Type type, string name)
    {
        BindingFlags flags = Any | (obj == null ? BindingFlags.Static : BindingFlags.Instance);
        PropertyInfo p = type.GetProperties(flags).FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
        if (p != null)
        {
            return p.GetValue(obj);
        }
        FieldInfo f = type.GetField(name, flags);
        if (f != null)
        {
            return f.GetValue(obj);
        }
        MethodInfo m = type.GetMethods(flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0 && !x.IsGenericMethodDefinition);
        if (m != null)
        {
            return m.Invoke(obj, null);
        }
        throw new MissingMemberException(type.Name, name);
    }

    static object CallLast(object obj, Type type, string name, List<string> args)
    {
        BindingFlags flags = Any | (obj == null ? BindingFlags.Static : BindingFlags.Instance);
        IEnumerable<MethodInfo> methods = type.GetMethods(flags).Where(x => x.Name == name)
            .OrderBy(x => Math.Abs(x.GetParameters().Length - args.Count));
        bool any = false;
        foreach (MethodInfo candidate in methods)
        {
            any = true;
            MethodInfo m = candidate;
            if (m.IsGenericMethodDefinition)
            {
                m = MakeGeneric(m, args);
                if (m == null)
                {
                    continue;
                }
            }
            object[] values;
            if (Bind(m.GetParameters(), args, out values))
            {
                return m.Invoke(obj, values);
            }
        }
        if (!any && args.Count == 0)
        {
            return GetMember(obj, type, name);
        }
        throw new ArgumentException(any ? "no overload of " + name + " takes these arguments" : type.Name + " has no member " + name);
    }

    /// <summary>Infers a generic method's type arguments from the arguments' own types.</summary>
    static MethodInfo MakeGeneric(MethodInfo m, List<string> args)
    {
        Type[] generic = m.GetGenericArguments();
        ParameterInfo[] ps = m.GetParameters();
        for (int i = 0; i < ps.Length && i < args.Count; i++)
        {
            if (ps[i].ParameterType.IsGenericParameter)
            {
                object value;
                if (!Convert(args[i], typeof(object), out value) || value == null)
                {
                    return null;
                }
                generic[ps[i].ParameterType.GenericParameterPosition] = value.GetType();
            }
        }
        return generic.Any(g => g.IsGenericParameter) ? null : m.MakeGenericMethod(generic);
    }

    static bool Bind(ParameterInfo[] ps, List<string> args, out object[] values)
    {
        values = new object[ps.Length];
        if (args.Count > ps.Length)
        {
            return false;
        }
        for (int i = 0; i < ps.Length; i++)
        {
            if (i >= args.Count)
            {
                if (!ps[i].IsOptional)
                {
                    return false;
                }
                values[i] = ps[i].DefaultValue;
            }
            else if (!Convert(args[i], ps[i].ParameterType, out values[i]))
            {
                return false;
            }
        }
        return true;
    }

    // ---- arguments ----

    static bool Convert(string tok, Type want, out object value)
    {
        value = null;
        if (tok == "null")
        {
            return !want.IsValueType;
        }
        if (tok == "$")
        {
            return Fit(last, want, out value);
        }
        char c = tok[0];
        if (c == '"')
        {
            return Fit((string)JsonMapper.ToObject("[" + tok + "]")[0], want, out value);
        }
        if (tok == "true" || tok == "false")
        {
            return Fit(tok == "true", want, out value);
        }
        if (char.IsDigit(c) || ((c == '-' || c == '.') && tok.Length > 1))
        {
            int i;
            if (int.TryParse(tok, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
            {
                return Fit(i, want, out value);
            }
            float f;
            return float.TryParse(tok, NumberStyles.Float, CultureInfo.InvariantCulture, out f) && Fit(f, want, out value);
        }
        if (c == '(')
        {
            float[] v = tok.Trim('(', ')').Split(',').Select(s => float.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToArray();
            if (want == typeof(Vector2))
            {
                value = new Vector2(v[0], v[1]);
                return true;
            }
            return Fit(new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0f), want, out value);
        }
        if (c == '{' || c == '[')
        {
            return want == typeof(string) ? Fit(tok, want, out value) : Fit(JsonUtility.Parse(tok), want, out value);
        }
        if (c == '@')
        {
            int colon = tok.IndexOf(':');
            GameObject go = FindObject(colon < 0 ? tok.Substring(1) : tok.Substring(1, colon - 1));
            if (colon < 0)
            {
                return Fit(go, want, out value);
            }
            Type t = FindType(tok.Substring(colon + 1));
            Component comp = t == null ? null : go.GetComponent(t);
            return comp != null && Fit(comp, want, out value);
        }
        if (want.IsEnum && Enum.IsDefined(want, tok))
        {
            value = Enum.Parse(want, tok);
            return true;
        }
        return want == typeof(string) && Fit(tok, want, out value);
    }

    /// <summary>Fits a value to a parameter type: numbers convert, a GameObject gives its Transform or component.</summary>
    static bool Fit(object v, Type want, out object value)
    {
        value = v;
        if (v == null)
        {
            return !want.IsValueType;
        }
        if (want.IsInstanceOfType(v))
        {
            return true;
        }
        if (want.IsEnum && v is int)
        {
            value = Enum.ToObject(want, v);
            return true;
        }
        if (want.IsPrimitive && v is IConvertible && !(v is string) && !(v is bool))
        {
            value = System.Convert.ChangeType(v, want, CultureInfo.InvariantCulture);
            return true;
        }
        if (v is Vector3 && want == typeof(Vector2))
        {
            value = (Vector2)(Vector3)v;
            return true;
        }
        GameObject go = v is Component ? ((Component)v).gameObject : v as GameObject;
        if (go != null && want == typeof(GameObject))
        {
            value = go;
            return true;
        }
        if (go != null && typeof(Component).IsAssignableFrom(want))
        {
            value = typeof(Transform).IsAssignableFrom(want) ? go.transform : go.GetComponent(want);
            return value != null && want.IsInstanceOfType(value);
        }
        return false;
    }

    /// <summary>Splits on spaces, keeping "text", (..), {..} and [..] whole.</summary>
    static List<string> Tokenize(string s)
    {
        List<string> words = new List<string>();
        int i = 0;
        while (i < s.Length)
        {
            if (char.IsWhiteSpace(s[i]))
            {
                i++;
                continue;
            }
            int start = i;
            int depth = 0;
            bool quoted = false;
            for (; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted)
                {
                    if (c == '\\')
                    {
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = false;
                    }
                    continue;
                }
                if (c == '"')
                {
                    quoted = true;
                }
                else if (c == '{' || c == '[' || c == '(')
                {
                    depth++;
                }
                else if (c == '}' || c == ']' || c == ')')
                {
                    depth--;
                }
                else if (char.IsWhiteSpace(c) && depth == 0)
                {
                    break;
                }
            }
            words.Add(s.Substring(start, i - start));
        }
        return words;
    }

    // ---- scene ----

    /// <summary>GameObject.Find, or a walk from the roots that also finds inactive objects; a part "Name[k]" is the
    /// k-th (from 0) of the same-named siblings, as show and spawn print them.</summary>
    static GameObject FindObject(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go != null)
        {
            return go;
        }
        List<Transform> level = Engine.Roots.Select(r => r.transform).ToList();
        Transform found = null;
        foreach (string part in path.Split('/'))
        {
            found = level.Where(t => NameOf(t, level) == part || t.name == part).FirstOrDefault();
            if (found == null)
            {
                throw new ArgumentException("no object at " + path);
            }
            level = Enumerable.Range(0, found.childCount).Select(i => found.GetChild(i)).ToList();
        }
        return found.gameObject;
    }

    /// <summary>The name, with [k] when siblings share it.</summary>
    static string NameOf(Transform t, List<Transform> siblings)
    {
        List<Transform> same = siblings.Where(x => x.name == t.name).ToList();
        return same.Count > 1 ? t.name + "[" + same.IndexOf(t) + "]" : t.name;
    }

    static List<Transform> Siblings(Transform t)
    {
        Transform p = t.parent;
        return p == null ? Engine.Roots.Select(r => r.transform).ToList()
            : Enumerable.Range(0, p.childCount).Select(i => p.GetChild(i)).ToList();
    }

    static string PathOf(GameObject go)
    {
        string path = NameOf(go.transform, Siblings(go.transform));
        for (Transform t = go.transform.parent; t != null; t = t.parent)
        {
            path = NameOf(t, Siblings(t)) + "/" + path;
        }
        return path;
    }

    /// <summary>A tap: runs the onClick of UIEventListener, LianMapEventListener or LianMapCustomClick.</summary>
    static void Click(GameObject go)
    {
        Collider collider = go.GetComponent<Collider>();
        if (!go.activeInHierarchy || (collider != null && !collider.enabled))
        {
            Console.WriteLine("(nothing to tap: " + (go.activeInHierarchy ? "collider disabled" : "inactive") + ")");
            return;
        }
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener != null && listener.onClick != null)
        {
            listener.onClick(go);
            return;
        }
        foreach (string name in new[] { "LianMap.LianMapEventListener", "LianMap.LianMapCustomClick" })
        {
            Type t = FindType(name);
            Component comp = t == null ? null : go.GetComponent(t);
            if (comp == null)
            {
                continue;
            }
            MemberInfo member = t.GetMember("onClick", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault();
            object handler = member is FieldInfo ? ((FieldInfo)member).GetValue(comp)
                : member is PropertyInfo ? ((PropertyInfo)member).GetValue(comp) : null;
            if (handler is Delegate)
            {
                Delegate d = (Delegate)handler;
                ParameterInfo[] ps = d.Method.GetParameters();
                d.DynamicInvoke(ps.Select(p => p.ParameterType == typeof(GameObject) ? go : (object)null).ToArray());
                return;
            }
            if (member is MethodInfo)
            {
                MethodInfo m = (MethodInfo)member;
                m.Invoke(comp, m.GetParameters().Select(p => p.ParameterType == typeof(GameObject) ? go : (object)null).ToArray());
                return;
            }
        }
        Console.WriteLine("(no click handler on " + PathOf(go) + ")");
    }

    /// <summary>The active objects under go, indented, each with what it shows.</summary>
    static void Show(GameObject go, string indent)
    {
        if (!go.activeSelf)
        {
            return;
        }
        StringBuilder line = new StringBuilder(indent + NameOf(go.transform, Siblings(go.transform)));
        UILabel label = go.GetComponent<UILabel>();
        if (label != null)
        {
            line.Append(" label=\"" + label.text + "\"");
        }
        UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
        if (text != null)
        {
            line.Append(" text=\"" + text.text + "\"");
        }
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
        {
            line.Append(" sprite=" + sprite.spriteName);
        }
        UnityEngine.UI.Slider slider = go.GetComponent<UnityEngine.UI.Slider>();
        if (slider != null)
        {
            line.Append(" slider=" + slider.value.ToString(CultureInfo.InvariantCulture));
        }
        UIToggle toggle = go.GetComponent<UIToggle>();
        if (toggle != null)
        {
            line.Append(" toggle=" + toggle.value);
        }
        UIWidget widget = go.GetComponent<UIWidget>();
        if (widget != null && widget.alpha < 1f)
        {
            line.Append(" alpha=" + widget.alpha.ToString("0.##", CultureInfo.InvariantCulture));
        }
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Show(go.transform.GetChild(i).gameObject, indent + "  ");
        }
    }

    // ---- printing ----

    /// <summary>Prints a value: scalars and JSON on one line, objects as their public members, two levels deep
    /// (a collection's items stand at its own level).</summary>
    static void Print(string label, object v, string indent, int depth)
    {
        string head = indent + (label == null ? "" : label + ": ");
        if (v == null || v is string || v is Enum || v.GetType().IsPrimitive || v is decimal)
        {
            Console.WriteLine(head + Scalar(v));
            return;
        }
        if (v is JsonValue)
        {
            Console.WriteLine(head + JsonUtility.ToString((JsonValue)v));
            return;
        }
        if (v.GetType().IsValueType)
        {
            Console.WriteLine(head + Struct(v));
            return;
        }
        UnityEngine.Object unityObject = v as UnityEngine.Object;
        if (unityObject != null)
        {
            Console.WriteLine(head + Describe(unityObject));
            if (depth > 0 || v is GameObject)
            {
                return;
            }
        }
        else if (depth >= 2)
        {
            Console.WriteLine(head + v.GetType().Name);
            return;
        }
        else if (v is IDictionary)
        {
            IDictionary dict = (IDictionary)v;
            Console.WriteLine(head + v.GetType().Name + " (" + dict.Count + ")");
            foreach (DictionaryEntry e in dict)
            {
                Print(Scalar(e.Key), e.Value, indent + "  ", depth);
            }
            return;
        }
        else if (v is IEnumerable)
        {
            List<object> items = ((IEnumerable)v).Cast<object>().ToList();
            Console.WriteLine(head + v.GetType().Name + " [" + items.Count + "]");
            foreach (object item in items.Take(50))
            {
                Print("-", item, indent + "  ", depth);
            }
            return;
        }
        else
        {
            Console.WriteLine(head + v.GetType().Name);
        }
        Assembly engine = typeof(GameObject).Assembly;
        foreach (MemberInfo m in v.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
        {
            if (unityObject != null && m.DeclaringType.Assembly == engine)
            {
                continue;
            }
            object value;
            if (m is FieldInfo)
            {
                value = ((FieldInfo)m).GetValue(v);
            }
            else if (m is PropertyInfo && ((PropertyInfo)m).CanRead && ((PropertyInfo)m).GetIndexParameters().Length == 0)
            {
                try
                {
                    value = ((PropertyInfo)m).GetValue(v);
                }
                catch (Exception e)
                {
                    value = "<" + (e.InnerException ?? e).GetType().Name + ">";
                }
            }
            else
            {
                continue;
            }
            Print(m.Name, value, indent + "  ", depth + 1);
        }
    }

    static string Scalar(object v)
    {
        if (v == null)
        {
            return "null";
        }
        return v is float ? ((float)v).ToString(CultureInfo.InvariantCulture)
            : v is double ? ((double)v).ToString(CultureInfo.InvariantCulture) : v.ToString();
    }

    static string Struct(object v)
    {
        MethodInfo toString = v.GetType().GetMethod("ToString", Type.EmptyTypes);
        if (toString.DeclaringType == v.GetType())
        {
            return v.ToString();
        }
        FieldInfo[] fields = v.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
        return "(" + string.Join(", ", fields.Select(f => f.Name + "=" + Scalar(f.GetValue(v)))) + ")";
    }

    static string Describe(UnityEngine.Object o)
    {
        if (o == null)
        {
            return "null (destroyed " + o.GetType().Name + ")";
        }
        if (o is GameObject)
        {
            return "GameObject " + PathOf((GameObject)o);
        }
        return o is Component ? o.GetType().Name + " on " + PathOf(((Component)o).gameObject) : o.ToString();
    }

    static void PrintException(Exception e)
    {
        while (e is TargetInvocationException && e.InnerException != null)
        {
            e = e.InnerException;
        }
        string[] stack = (e.StackTrace ?? "").Split('\n');
        Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
        foreach (string s in stack.Take(4))
        {
            Console.WriteLine("  " + s.Trim());
        }
    }
}
