// The host: does what Unity and the platform would do (starts the game server stand-in on the settings' port,
// hands the sign-in stand-in to MobileSDK, creates the GameManager object, runs the frame loop), then reads
// commands, one a line, from the script file argument or standard input, echoing each:
//   wait S | call Type.Member[.Member...] [args] | call @path:Component.Method [args] | spawn resourcePath [parentPath]
//   click path | show [path]
// Arguments: numbers, true/false, null, enum names (also an object made from one), "text", (x,y[,z]), {..}/[..] JSON, @path, @path:Type, $.
// A path part "Name[k]" picks the k-th (from 0) of same-named siblings, as show and spawn print them.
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

/// <summary>
/// Runs each script line through Run, which finds its targets by reflection over the game's, the
/// engine's and the server's assemblies, and finds scene objects by path, so game members can be
/// reached without changing game code.
/// </summary>
public static class Program
{
    /// <summary>
    /// Leaves out Static and Instance, which Flags adds according to whether a target object
    /// exists; FlattenHierarchy also lets static members declared on base types be found.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
    /// <summary>
    /// FindType searches these in this order and takes the first match, so a game type wins over an
    /// engine or server type with the same short name.
    /// </summary>
    static readonly Assembly[] assemblies = { typeof(GameManager).Assembly, typeof(GameObject).Assembly, typeof(GameServer).Assembly };
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    /// <summary>
    /// The result of the latest call or spawn, read back by a "$" argument; a command that throws
    /// leaves it as it was, because the assignment comes only after the call returns.
    /// </summary>
    static object last;

    public static int Main(string[] args)
    {
        // Both the default and the current culture are set, so parsing and printing numbers gives
        // "0.5", not "0,5", whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = Inv;
        CultureInfo.CurrentCulture = Inv;
        string dir = AppContext.BaseDirectory;
        JsonData settings = JsonMapper.ToObject(File.ReadAllText(Path.Combine(dir, "Resources", "ApplicationConfig.json")));
        // The server listens on the port of the first entry of topSLBServers in the config and
        // keeps player data in PlayerData.json next to the program.
        GameServer server = new GameServer((int)settings["topSLBServers"][0]["port"], Path.Combine(dir, "PlayerData.json"));
        server.Start();
        MobileSDK.SetInterface(new SignInSdk("fb_10001"));
        // The GameManager object exists before the first command, so scripts can call into it at
        // once.
        new GameObject("GameManager").AddComponent<GameManager>();
        // Reading stops at the end of input; the server is then stopped and 0 is returned even if
        // commands failed.
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string line;
        while ((line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with "#" are neither echoed nor run.
            if (line.Length == 0 || line.StartsWith("#"))
                continue;
            Console.WriteLine("> " + line);
            // An exception from one command is printed and the loop moves on to the next line, so
            // a failing step does not end the script.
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

    /// <summary>
    /// The verb is the text before the first space; the rest is split by Tokenize for every verb
    /// except wait, which parses the raw rest as a float number of seconds.
    /// </summary>
    static void Run(string line)
    {
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        List<string> words = Tokenize(rest);
        switch (verb)
        {
            case "wait":
                // The engine prints what a frame throws and goes on, as Unity does.
                Engine.Step(float.Parse(rest, Inv));
                break;
            case "call":
                // The first word is the target and the others are its arguments; with no words,
                // words[0] throws and Main prints the error.
                last = Call(words[0], words.Skip(1).ToList());
                Print(null, last, "", 0);
                break;
            case "spawn":
                // resourcePath is relative to Resources; the copy goes under the object at
                // parentPath when one is given, otherwise at the root.
                GameObject prefab = Resources.Load<GameObject>(words[0]);
                if (prefab == null)
                    throw new ArgumentException("no view at Resources/" + words[0]);
                GameObject copy = UnityEngine.Object.Instantiate(prefab, words.Count > 1 ? FindObject(words[1]).transform : null);
                last = copy;
                // The printed path uses the Name[k] form, so it can be pasted into later click,
                // show, spawn or @path arguments.
                Console.WriteLine(PathOf(copy));
                break;
            case "click":
                Click(FindObject(words[0]));
                break;
            case "show":
                // Without a path every root is shown in turn.
                foreach (GameObject go in words.Count > 0 ? new List<GameObject> { FindObject(words[0]) } : Engine.Roots)
                    Show(go, "");
                break;
            default:
                Console.WriteLine("unknown command: " + verb);
                break;
        }
    }

    // ---- call ----

    static object Call(string target, List<string> args)
    {
        // Example: "@Panel/Ok:UILabel.text" splits at the colon into the object path "Panel/Ok"
        // and the parts [UILabel, text]; UILabel is the type prefix, Ok's label component becomes
        // obj, and text is read by CallLast. Without "@", obj stays null and the first member is
        // looked up as static.
        object obj = null;
        Type type;
        // colon is -1 when the target has no "@" or no colon, and Substring(0) then keeps the
        // whole target.
        int colon = target.StartsWith("@") ? target.IndexOf(':') : -1;
        string[] parts = target.Substring(colon + 1).Split('.');
        int n = TypePrefix(parts, out type);
        if (colon > 0)
        {
            obj = FindObject(target.Substring(1, colon - 1)).GetComponent(type);
            if (obj == null)
                throw new ArgumentException(target.Substring(1, colon - 1) + " has no " + type.Name);
        }
        // Every part between the type prefix and the last is read as a property, field or
        // parameterless method, and type switches to the runtime type of the value so the next
        // lookup sees that value's actual members.
        for (int i = n; i < parts.Length - 1; i++)
        {
            obj = GetMember(obj, type, parts[i]);
            if (obj == null)
                throw new NullReferenceException(parts[i] + " is null");
            type = obj.GetType();
        }
        return CallLast(obj, type, parts[parts.Length - 1], args);
    }

    /// <summary>The longest leading parts that name a type (at least one member must follow); returns their count.</summary>
    static int TypePrefix(string[] parts, out Type type)
    {
        // n starts at Length - 1 so at least one part is left for a member, and counts down so the
        // longest name wins: for [LianMap, LianMapCustomClick, X] it tries
        // "LianMap.LianMapCustomClick" before "LianMap".
        for (int n = parts.Length - 1; n > 0; n--)
        {
            type = FindType(string.Join(".", parts.Take(n)));
            if (type != null)
                return n;
        }
        throw new ArgumentException("no type in " + string.Join(".", parts));
    }

    /// <summary>A type by short or namespace-qualified name, the game's first.</summary>
    static Type FindType(string name)
    {
        // The types are enumerated afresh on each lookup; a short name matches only types that are
        // not nested.
        return assemblies.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.FullName == name || (t.Name == name && !t.IsNested));
    }

    static BindingFlags Flags(object obj)
    {
        // No target means static members; a target means instance members.
        return Any | (obj == null ? BindingFlags.Static : BindingFlags.Instance);
    }

    /// <summary>A property, a field or a method without arguments.</summary>
    static object GetMember(object obj, Type type, string name)
    {
        // A property is preferred over a field, and a field over a method of the same name;
        // indexers, methods with parameters and open generic methods are passed over.
        PropertyInfo p = type.GetProperties(Flags(obj)).FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
        if (p != null)
            return p.GetValue(obj);
        FieldInfo f = type.GetField(name, Flags(obj));
        if (f != null)
            return f.GetValue(obj);
        MethodInfo m = type.GetMethods(Flags(obj)).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0 && !x.IsGenericMethodDefinition);
        if (m == null)
            throw new MissingMemberException(type.Name, name);
        return m.Invoke(obj, null);
    }

    /// <summary>The overload the arguments fit (generic ones inferred from them); a property or field when no method has the name.</summary>
    static object CallLast(object obj, Type type, string name, List<string> args)
    {
        // Overloads are tried closest parameter count first, and OrderBy keeps reflection order
        // among ties. Example: with 2 arguments, methods taking 2, 3 and 1 parameters are tried 2
        // first, then 3 and 1 in the order GetMethods gave them.
        List<MethodInfo> methods = type.GetMethods(Flags(obj)).Where(x => x.Name == name)
            .OrderBy(x => Math.Abs(x.GetParameters().Length - args.Count)).ToList();
        // A property or field is read only when no method has the name and no arguments were
        // given; with arguments and no method, the error below reports the missing member.
        if (methods.Count == 0 && args.Count == 0)
            return GetMember(obj, type, name);
        foreach (MethodInfo candidate in methods)
        {
            // A generic method is first closed over the argument types; if that fails it is
            // skipped rather than treated as an error.
            MethodInfo m = candidate.IsGenericMethodDefinition ? MakeGeneric(candidate, args) : candidate;
            object[] values;
            if (m != null && Bind(m.GetParameters(), args, out values))
                return m.Invoke(obj, values);
        }
        throw new ArgumentException(methods.Count > 0 ? "no overload of " + name + " takes these arguments" : type.Name + " has no member " + name);
    }

    static MethodInfo MakeGeneric(MethodInfo m, List<string> args)
    {
        // Each generic parameter that is a parameter's whole type is taken from the runtime type
        // of that argument converted as object: "3" gives Int32, "(1,2)" gives Vector3. A generic
        // parameter used only inside another type, or a null argument, leaves it open, and null is
        // returned.
        Type[] generic = m.GetGenericArguments();
        ParameterInfo[] ps = m.GetParameters();
        for (int i = 0; i < ps.Length && i < args.Count; i++)
        {
            object value;
            if (ps[i].ParameterType.IsGenericParameter)
            {
                if (!Convert(args[i], typeof(object), out value) || value == null)
                    return null;
                generic[ps[i].ParameterType.GenericParameterPosition] = value.GetType();
            }
        }
        return generic.Any(g => g.IsGenericParameter) ? null : m.MakeGenericMethod(generic);
    }

    static bool Bind(ParameterInfo[] ps, List<string> args, out object[] values)
    {
        // Each parameter takes the converted argument at its position; a missing trailing argument
        // is allowed only for an optional parameter, which gets its default. Example: for (int a,
        // int b = 5), ["2"] binds [2, 5], while ["1","2","3"] fails at the final count check.
        values = new object[ps.Length];
        for (int i = 0; i < ps.Length; i++)
        {
            if (i < args.Count ? !Convert(args[i], ps[i].ParameterType, out values[i]) : !ps[i].IsOptional)
                return false;
            if (i >= args.Count)
                values[i] = ps[i].DefaultValue;
        }
        return args.Count <= ps.Length;
    }

    // ---- arguments ----

    static bool Convert(string tok, Type want, out object value)
    {
        // The checks run in a fixed order and the first form the token matches decides; tok is
        // never empty, because Tokenize only makes words of at least one character.
        value = null;
        char c = tok[0];
        if (tok == "null")
        {
            // A struct parameter (IsOtherPatient, say) takes its default value.
            value = want.IsValueType && want != typeof(object) ? Activator.CreateInstance(want) : null;
            return true;
        }
        if (tok == "$")
            return Fit(last, want, out value);
        // Wrapping the token in brackets lets the JSON parser decode it, so escapes such as \" and
        // \n inside the quotes work.
        if (c == '"')
            return Fit((string)JsonMapper.ToObject("[" + tok + "]")[0], want, out value);
        if (tok == "true" || tok == "false")
            return Fit(tok == "true", want, out value);
        // Example: "3" parses as int 3, which Fit converts to 3f for a float parameter; "2.5" and
        // "1e3" fail as int and parse as float. A lone "-" or "." is not taken as a number and
        // falls through to the later cases.
        if (char.IsDigit(c) || ((c == '-' || c == '.') && tok.Length > 1))
        {
            int i;
            float f;
            if (int.TryParse(tok, NumberStyles.Integer, Inv, out i))
                return Fit(i, want, out value);
            return float.TryParse(tok, NumberStyles.Float, Inv, out f) && Fit(f, want, out value);
        }
        if (c == '(')
        {
            // Example: "(1, 2)" gives v = [1, 2]; a Vector2 parameter gets (1, 2) directly, any
            // other parameter a Vector3 (1, 2, 0).
            float[] v = tok.Trim('(', ')').Split(',').Select(s => float.Parse(s.Trim(), Inv)).ToArray();
            if (want == typeof(Vector2))
            {
                value = new Vector2(v[0], v[1]);
                return true;
            }
            return Fit(new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0f), want, out value);
        }
        if (c == '{' || c == '[')
            return want == typeof(string) ? Fit(tok, want, out value) : Fit(JsonUtility.Parse(tok), want, out value);
        if (c == '@')
        {
            int colon = tok.IndexOf(':');
            // "@path" alone is fitted as the object, so Fit can turn it into its Transform or a
            // component; "@path:Type" fails to bind, rather than throwing, when the type is
            // unknown or the object lacks that component. A path that matches nothing still throws
            // from FindObject.
            GameObject go = FindObject(colon < 0 ? tok.Substring(1) : tok.Substring(1, colon - 1));
            if (colon < 0)
                return Fit(go, want, out value);
            Type t = FindType(tok.Substring(colon + 1));
            Component comp = t == null ? null : go.GetComponent(t);
            return comp != null && Fit(comp, want, out value);
        }
        // Names match case-sensitively, and only for an enum parameter.
        if (want.IsEnum && Enum.IsDefined(want, tok))
        {
            value = Enum.Parse(want, tok);
            return true;
        }
        // An enum name also makes an object built from that enum alone (a BehaviorMessageData from its type).
        foreach (ConstructorInfo ctor in want.GetConstructors())
        {
            ParameterInfo[] ps = ctor.GetParameters();
            // A constructor qualifies only when its first parameter is an enum that defines tok
            // and each later parameter is a params array; those arrays are passed empty, so a
            // BehaviorMessageData parameter given a message type name gets that type with no args.
            if (ps.Length == 0 || !ps[0].ParameterType.IsEnum || !Enum.IsDefined(ps[0].ParameterType, tok)
                || ps.Skip(1).Any(p => !p.IsDefined(typeof(ParamArrayAttribute), false)))
                continue;
            object[] values = ps.Select(p => p.ParameterType.IsArray ? (object)Array.CreateInstance(p.ParameterType.GetElementType(), 0) : null).ToArray();
            values[0] = Enum.Parse(ps[0].ParameterType, tok);
            value = ctor.Invoke(values);
            return true;
        }
        // Any other bare word binds only to a string parameter, as itself.
        return want == typeof(string) && Fit(tok, want, out value);
    }

    /// <summary>Fits a value to a parameter type: numbers convert, a GameObject gives its Transform or component.</summary>
    static bool Fit(object v, Type want, out object value)
    {
        // A null is accepted only for reference types; a value already of the wanted type passes
        // unchanged.
        value = v;
        if (v == null)
            return !want.IsValueType;
        if (want.IsInstanceOfType(v))
            return true;
        // An int becomes an enum by its numeric value.
        if (want.IsEnum && v is int)
            value = Enum.ToObject(want, v);
        else if (want.IsPrimitive && v is IConvertible && !(v is bool))
            value = System.Convert.ChangeType(v, want, Inv);
        else if (v is Vector3 && want == typeof(Vector2))
            value = (Vector2)(Vector3)v;
        else
        {
            // Anything else must be a scene object: a component is first taken back to its
            // GameObject, which then gives itself, its Transform, or its component of the wanted
            // type, so @Panel for a UILabel parameter gets Panel's UILabel. Any other wanted type
            // fails the final check.
            GameObject go = v is Component ? ((Component)v).gameObject : v as GameObject;
            if (go == null)
                return false;
            if (want == typeof(GameObject))
                value = go;
            else if (typeof(Component).IsAssignableFrom(want))
                value = typeof(Transform).IsAssignableFrom(want) ? go.transform : go.GetComponent(want);
            // A missing component leaves value null, so the overload is rejected.
            return value != null && want.IsInstanceOfType(value);
        }
        return true;
    }

    /// <summary>Splits on spaces, keeping "text", (..), {..} and [..] whole.</summary>
    static List<string> Tokenize(string s)
    {
        // Whitespace splits words only outside quotes and at bracket depth 0, and all three
        // bracket kinds share one depth count. Example: X.Y (1, 2) "a b" gives X.Y, (1, 2) and "a
        // b". An unclosed quote or bracket runs to the end of the line.
        List<string> words = new List<string>();
        for (int i = 0; i < s.Length; i++)
        {
            if (char.IsWhiteSpace(s[i]))
                continue;
            int start = i, depth = 0;
            bool quoted = false;
            for (; i < s.Length && (quoted || depth > 0 || !char.IsWhiteSpace(s[i])); i++)
            {
                char c = s[i];
                if (quoted)
                {
                    // The backslash skips the next character, so \" does not close the quote.
                    if (c == '\\')
                        i++;
                    else if (c == '"')
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == '{' || c == '[' || c == '(')
                    depth++;
                else if (c == '}' || c == ']' || c == ')')
                    depth--;
            }
            // Math.Min covers a backslash at the very end, which moves i past the end of the
            // string.
            words.Add(s.Substring(start, Math.Min(i, s.Length) - start));
        }
        return words;
    }

    // ---- scene ----

    /// <summary>GameObject.Find, or a walk from the roots that also finds inactive objects and "Name[k]" parts.</summary>
    static GameObject FindObject(string path)
    {
        // The direct lookup is tried first; the walk below runs only when it finds nothing.
        GameObject go = GameObject.Find(path);
        if (go != null)
            return go;
        List<Transform> level = Engine.Roots.Select(r => r.transform).ToList();
        Transform found = null;
        foreach (string part in path.Split('/'))
        {
            // A part matches either the indexed form from NameOf or the bare name; a bare name
            // shared by siblings picks the first of them in child order.
            found = level.FirstOrDefault(t => NameOf(t, level) == part || t.name == part);
            if (found == null)
                throw new ArgumentException("no object at " + path);
            level = Children(found);
        }
        return found.gameObject;
    }

    static List<Transform> Children(Transform t)
    {
        return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i)).ToList();
    }

    /// <summary>The name, with [k] when siblings share it.</summary>
    static string NameOf(Transform t, List<Transform> siblings)
    {
        // Indices count every sibling with the name, inactive ones included, in child order: three
        // children named Item are Item[0], Item[1] and Item[2], while a lone one is just Item.
        // Since Show skips inactive objects, its output can list Item[2] without Item[1].
        List<Transform> same = siblings.Where(x => x.name == t.name).ToList();
        return same.Count > 1 ? t.name + "[" + same.IndexOf(t) + "]" : t.name;
    }

    static string NameOf(Transform t)
    {
        // Root objects are numbered among the engine's roots, others among their parent's
        // children.
        return NameOf(t, t.parent == null ? Engine.Roots.Select(r => r.transform).ToList() : Children(t.parent));
    }

    static string PathOf(GameObject go)
    {
        // Built from the object up to its root, each level in NameOf's form, so FindObject's walk
        // resolves it back to the same object.
        string path = NameOf(go.transform);
        for (Transform t = go.transform.parent; t != null; t = t.parent)
            path = NameOf(t) + "/" + path;
        return path;
    }

    /// <summary>A tap: runs the onClick of UIEventListener, LianMapEventListener or LianMapCustomClick.</summary>
    static void Click(GameObject go)
    {
        Collider collider = go.GetComponent<Collider>();
        // Only objects inactive in the hierarchy or with a disabled collider are refused; an
        // object with no collider at all can still be tapped.
        if (!go.activeInHierarchy || (collider != null && !collider.enabled))
        {
            Console.WriteLine("(nothing to tap: " + (go.activeInHierarchy ? "collider disabled" : "inactive") + ")");
            return;
        }
        UIEventListener listener = go.GetComponent<UIEventListener>();
        // A UIEventListener with a handler takes the tap, and the map types are then not tried.
        if (listener != null && listener.onClick != null)
        {
            listener.onClick(go);
            return;
        }
        // The map's click types are found by name, so their exact shapes do not matter here.
        foreach (string name in new[] { "LianMap.LianMapEventListener", "LianMap.LianMapCustomClick" })
        {
            Type t = FindType(name);
            Component comp = t == null ? null : go.GetComponent(t);
            // The first member named onClick is used: a field or property holding a delegate, or a
            // method. Each parameter of type GameObject gets the tapped object and every other
            // parameter gets null. A null delegate leaves method null, so the next type is tried.
            MemberInfo member = comp == null ? null : t.GetMember("onClick", Any | BindingFlags.Instance).FirstOrDefault();
            object handler = member is FieldInfo ? ((FieldInfo)member).GetValue(comp)
                : member is PropertyInfo ? ((PropertyInfo)member).GetValue(comp) : null;
            MethodInfo method = handler is Delegate ? ((Delegate)handler).Method : member as MethodInfo;
            if (method != null)
            {
                object[] values = method.GetParameters().Select(p => p.ParameterType == typeof(GameObject) ? go : (object)null).ToArray();
                if (handler is Delegate)
                    ((Delegate)handler).DynamicInvoke(values);
                else
                    method.Invoke(comp, values);
                return;
            }
        }
        Console.WriteLine("(no click handler on " + PathOf(go) + ")");
    }

    /// <summary>The active objects under go, indented, each with what it shows.</summary>
    static void Show(GameObject go, string indent)
    {
        // activeSelf is checked, so an inactive object hides its whole subtree even when its
        // children are active.
        if (!go.activeSelf)
            return;
        StringBuilder line = new StringBuilder(indent + NameOf(go.transform));
        UILabel label = go.GetComponent<UILabel>();
        UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
        UISprite sprite = go.GetComponent<UISprite>();
        UnityEngine.UI.Slider slider = go.GetComponent<UnityEngine.UI.Slider>();
        UIToggle toggle = go.GetComponent<UIToggle>();
        UIWidget widget = go.GetComponent<UIWidget>();
        if (label != null)
            line.Append(" label=\"" + label.text + "\"");
        if (text != null)
            line.Append(" text=\"" + text.text + "\"");
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
            line.Append(" sprite=" + sprite.spriteName);
        if (slider != null)
            line.Append(" slider=" + slider.value.ToString(Inv));
        if (toggle != null)
            line.Append(" toggle=" + toggle.value);
        // Alpha is listed only below 1, with at most two decimals: 0.333 prints as 0.33.
        if (widget != null && widget.alpha < 1f)
            line.Append(" alpha=" + widget.alpha.ToString("0.##", Inv));
        Console.WriteLine(line);
        foreach (Transform child in Children(go.transform))
            Show(child.gameObject, indent + "  ");
    }

    // ---- printing ----

    /// <summary>Prints a value: scalars and JSON on one line, objects as their public members, two levels deep
    /// (a collection's items stand at its own level). Scene objects print as their path, components also with
    /// their game fields at the top level.</summary>
    static void Print(string label, object v, string indent, int depth)
    {
        // The order of the tests matters: strings come before IEnumerable so they print whole,
        // structs before objects, and from depth 2 on an object prints only its type name, which
        // ends the recursion.
        string head = indent + (label == null ? "" : label + ": ");
        UnityEngine.Object unityObject = v as UnityEngine.Object;
        if (v == null || v is string || v is Enum || v.GetType().IsPrimitive || v is decimal)
            Console.WriteLine(head + Scalar(v));
        else if (v is JsonValue)
            Console.WriteLine(head + JsonUtility.ToString((JsonValue)v));
        else if (v.GetType().IsValueType)
            Console.WriteLine(head + Struct(v));
        else if (unityObject != null || depth >= 2)
        {
            Console.WriteLine(head + (unityObject != null ? Describe(unityObject) : v.GetType().Name));
            // Only a component printed at the top level also lists its members.
            if (unityObject is Component && depth == 0)
                PrintMembers(v, indent, depth, true);
        }
        else if (v is IDictionary)
        {
            // Keys print as scalars and label their values.
            Console.WriteLine(head + v.GetType().Name + " (" + ((IDictionary)v).Count + ")");
            foreach (DictionaryEntry e in (IDictionary)v)
                Print(Scalar(e.Key), e.Value, indent + "  ", depth);
        }
        else if (v is IEnumerable)
        {
            List<object> items = ((IEnumerable)v).Cast<object>().ToList();
            Console.WriteLine(head + v.GetType().Name + " [" + items.Count + "]");
            // At most 50 items are printed, while the header counts them all.
            foreach (object item in items.Take(50))
                Print("-", item, indent + "  ", depth);
        }
        else
        {
            Console.WriteLine(head + v.GetType().Name);
            PrintMembers(v, indent, depth, false);
        }
    }

    static void PrintMembers(object v, string indent, int depth, bool skipEngine)
    {
        // Public instance fields and readable non-indexed properties are listed; with skipEngine,
        // members declared in the engine's assembly are left out, so a component shows only what
        // game types add.
        foreach (MemberInfo m in v.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
        {
            PropertyInfo p = m as PropertyInfo;
            if ((skipEngine && m.DeclaringType.Assembly == typeof(GameObject).Assembly)
                || !(m is FieldInfo || (p != null && p.CanRead && p.GetIndexParameters().Length == 0)))
            {
                continue;
            }
            object value;
            try
            {
                value = p != null ? p.GetValue(v) : ((FieldInfo)m).GetValue(v);
            }
            catch (Exception e)
            {
                // A getter that throws prints as its exception's type name, unwrapped from the
                // reflection wrapper, and the listing goes on.
                value = "<" + (e.InnerException ?? e).GetType().Name + ">";
            }
            Print(m.Name, value, indent + "  ", depth + 1);
        }
    }

    static string Scalar(object v)
    {
        // IFormattable values use the invariant culture, so a float prints as 0.5 and an enum as
        // its name.
        return v == null ? "null" : v is IFormattable ? ((IFormattable)v).ToString(null, Inv) : v.ToString();
    }

    static string Struct(object v)
    {
        // A struct that declares its own ToString, like a vector, prints through it; otherwise its
        // public fields are listed as (a=1, b=2).
        if (v.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType == v.GetType())
            return v.ToString();
        FieldInfo[] fields = v.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
        return "(" + string.Join(", ", fields.Select(f => f.Name + "=" + Scalar(f.GetValue(v)))) + ")";
    }

    static string Describe(UnityEngine.Object o)
    {
        if (o == null)
            return "null (destroyed " + o.GetType().Name + ")";
        // Scene objects print as paths in the same form that @path arguments and click accept.
        if (o is GameObject)
            return "GameObject " + PathOf((GameObject)o);
        return o is Component ? o.GetType().Name + " on " + PathOf(((Component)o).gameObject) : o.ToString();
    }

    static void PrintException(Exception e)
    {
        // Methods run by reflection throw their exceptions wrapped in TargetInvocationException,
        // so the wrappers are peeled off to report the game's own exception; only four stack lines
        // are kept.
        while (e is TargetInvocationException && e.InnerException != null)
            e = e.InnerException;
        Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
        foreach (string s in (e.StackTrace ?? "").Split('\n').Take(4))
            Console.WriteLine("  " + s.Trim());
    }
}
