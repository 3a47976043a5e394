// Stands in for UnityEngine.Resources: loads views (prefabs), text assets and placeholder atlases from Resources/<path>.json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static void Clear() { cache.Clear(); }

        /// <summary>The view at Resources/path.json as a prefab asset (no Awake); null when the file is missing.</summary>
        public static Object Load(string path) { return Load<GameObject>(path); }

        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            if (cache.TryGetValue(key, out Object hit)) return (T)hit;
            Object result = null;
            if (typeof(T) == typeof(UIAtlas))
            {
                // Built without reading any file, so every path gives an atlas, while Unity
                // returns null when no asset is at the path.
                result = new GameObject(path, true).AddRaw(typeof(UIAtlas));
            }
            else
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                if (!File.Exists(file)) return null;
                string text = File.ReadAllText(file);
                if (typeof(T) == typeof(TextAsset)) result = new TextAsset(text) { name = Path.GetFileName(path) };
                else
                {
                    GameObject prefab = LoadView(text, path);
                    result = typeof(Component).IsAssignableFrom(typeof(T)) ? prefab.GetComponent(typeof(T)) : prefab;
                }
            }
            cache[key] = result;
            return result as T;
        }

        static GameObject LoadView(string text, string path)
        {
            using (JsonDocument doc = JsonDocument.Parse(text, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                var pending = new List<(Component, JsonElement)>();
                GameObject root = Build(doc.RootElement, Path.GetFileName(path), pending);
                foreach (var (c, json) in pending) SetMembers(c, json, root, path);
                return root;
            }
        }

        static GameObject Build(JsonElement json, string defaultName, List<(Component, JsonElement)> pending)
        {
            var go = new GameObject(json.TryGetProperty("name", out JsonElement n) ? n.GetString() : defaultName, true);
            if (json.TryGetProperty("active", out JsonElement a)) go.activeSelf = a.GetBoolean();
            if (json.TryGetProperty("components", out JsonElement comps))
            {
                foreach (JsonElement cj in comps.EnumerateArray())
                {
                    string typeName = cj.GetProperty("type").GetString();
                    Type type = FindType(typeName);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogError("View " + go.name + ": unknown component type " + typeName);
                        continue;
                    }
                    Component c = type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.GetComponent(type) ?? go.AddRaw(type);
                    pending.Add((c, cj));
                }
            }
            if (json.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement child in children.EnumerateArray()) Build(child, "GameObject", pending).transform.SetParent(go.transform, false);
            }
            return go;
        }

        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type found)) return found;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                found = asm.GetType(name) ?? asm.GetType("UnityEngine." + name) ?? asm.GetType("UnityEngine.UI." + name);
                if (found != null) break;
            }
            if (found == null)
            {
                try { found = Assembly.Load(new AssemblyName("Game")).GetType(name); } catch (Exception) { }
            }
            if (found != null) types[name] = found;
            return found;
        }

        static void SetMembers(Component c, JsonElement json, GameObject root, string path)
        {
            Type type = c.GetType();
            foreach (JsonProperty p in json.EnumerateObject())
            {
                if (p.Name == "type") continue;
                FieldInfo f = type.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                PropertyInfo prop = f == null ? type.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public) : null;
                Type target = f?.FieldType ?? (prop != null && prop.CanWrite ? prop.PropertyType : null);
                if (target == null)
                {
                    Debug.LogWarning("View " + path + ": " + type.Name + " has no field " + p.Name);
                    continue;
                }
                try
                {
                    object v = Convert(p.Value, target, root);
                    if (f != null) f.SetValue(c, v); else prop.SetValue(c, v);
                }
                catch (Exception e)
                {
                    Debug.LogError("View " + path + ": cannot set " + type.Name + "." + p.Name + ": " + e.Message);
                }
            }
        }

        static object Convert(JsonElement v, Type t, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool)) return v.GetBoolean();
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt32());
            if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(v.GetDouble(), t);
            if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color) || t == typeof(Quaternion))
            {
                var n = new List<float>();
                foreach (JsonElement e in v.EnumerateArray()) n.Add(e.GetSingle());
                while (n.Count < 4) n.Add(n.Count == 3 && t == typeof(Color) ? 1 : 0);
                if (t == typeof(Vector2)) return new Vector2(n[0], n[1]);
                if (t == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
                if (t == typeof(Color)) return new Color(n[0], n[1], n[2], n[3]);
                return Quaternion.Euler(n[0], n[1], n[2]);
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                string p = v.GetString();
                Transform at = p == "" ? root.transform : root.transform.Find(p);
                if (at is null) throw new ArgumentException("no object at path '" + p + "'");
                if (t == typeof(GameObject)) return at.gameObject;
                Component c = at.gameObject.GetComponent(t);
                if (c is null) throw new ArgumentException("no " + t.Name + " at path '" + p + "'");
                return c;
            }
            Type elem = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
            if (elem != null)
            {
                var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elem));
                foreach (JsonElement e in v.EnumerateArray()) list.Add(Convert(e, elem, root));
                if (!t.IsArray) return list;
                Array arr = Array.CreateInstance(elem, list.Count);
                list.CopyTo(arr, 0);
                return arr;
            }
            throw new ArgumentException("unsupported type " + t.Name);
        }
    }
}
