// The host's commands, one a line, standing for what the Unity editor and player do: run frames,
// load scenes, add components, set inspector values, run context menus, call methods, wire
// events. A word in double quotes may hold spaces. An unknown path, type or member prints one
// error line and the host goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;

namespace Host
{
    /// <summary>
    /// Each command line is split into words, and the first word picks the action. Objects are
    /// named by path through Engine.Find, components by type name, and members by dotted paths read
    /// and written with reflection. Failures are printed rather than thrown out of Run.
    /// </summary>
    public static class Commands
    {
        /// <summary>
        /// This matches instance members of any visibility; static members are not matched.
        /// </summary>
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// This marks expected command failures, whose message is printed without a type name.
        /// </summary>
        private class CommandError : Exception
        {
            public CommandError(string message) : base(message)
            {
            }
        }

        /// <summary>
        /// A quoted word loses its quotes, and two quotes with nothing between them give an empty
        /// word. A blank line yields no words and does nothing.
        /// </summary>
        public static void Run(string line)
        {
            // A word in double quotes may hold spaces, as the names of pooled objects do.
            var words = Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
            if (words.Length == 0)
                return;
            try
            {
                Run(words[0], words.Skip(1).ToArray());
            }
            catch (CommandError e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            catch (TargetInvocationException e)
            {
                // Reflection calls wrap what the invoked method throws, so the inner exception's
                // type and message are printed instead. CommandError is caught before the general
                // handler so its message prints bare.
                Console.WriteLine("error: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
        }

        private static void Run(string command, string[] a)
        {
            switch (command)
            {
                case "frame":
                    // With no count, frame steps one frame. A bad count throws a parse error that
                    // Run prints.
                    Engine.Step(a.Length > 0 ? int.Parse(a[0]) : 1);
                    break;
                case "scene":
                    Need(a, 1);
                    Engine.LoadScene(a[0]);
                    break;
                case "add":
                    Need(a, 2);
                    // A missing object is created, along with any missing parents.
                    var go = Engine.Find(a[0]) ?? Create(a[0]);
                    var type = FindType(a[1], typeof(Component));
                    // Transform is skipped because each GameObject already has one, so the command
                    // then does nothing.
                    if (type == typeof(Transform))
                        break;
                    // Reset is sent to the new component, matching Assets.Add.
                    Engine.AddComponent(go, type, c => Engine.SendMessage(c, "Reset"));
                    break;
                case "set":
                    Need(a, 4);
                    // Everything from the fourth word on is the value, so values may contain
                    // spaces. Parsing waits until the member's type is known.
                    var text = Join(a, 3);
                    SetMember(Get(a[0], a[1]), a[2], type => Parse(text, type));
                    break;
                case "menu":
                    Need(a, 3);
                    Menu(Get(a[0], a[1]), Join(a, 2));
                    break;
                case "call":
                    Need(a, 3);
                    Call(Get(a[0], a[1]), a[2], a.Skip(3).ToArray());
                    break;
                case "show":
                    Need(a, 3);
                    Console.WriteLine(Format(GetMember(Get(a[0], a[1]), a[2])));
                    break;
                case "on":
                    Need(a, 6);
                    // The target is the GameObject itself when its type word is GameObject, and a
                    // component otherwise. Words after the method name form one string argument,
                    // or null if there are none.
                    var target = a[4] == "GameObject" ? (UnityEngine.Object)Find(a[3]) : Get(a[3], a[4]);
                    AddListener(GetMember(Get(a[0], a[1]), a[2]), target, a[5], a.Length > 6 ? Join(a, 6) : null);
                    break;
                case "active":
                    Need(a, 2);
                    Find(a[0]).SetActive(bool.Parse(a[1]));
                    break;
                case "focus":
                    Need(a, 1);
                    Engine.ApplicationFocus(bool.Parse(a[0]));
                    break;
                case "list":
                    // With no argument, every root is listed under its own name. With one, that
                    // object is listed under the path given.
                    foreach (var root in a.Length > 0 ? new[] { Find(a[0]) } : Engine.Roots)
                        List(root, a.Length > 0 ? a[0] : root.name);
                    break;
                default:
                    throw new CommandError("unknown command " + command);
            }
        }

        private static void Need(string[] args, int count)
        {
            if (args.Length < count)
                throw new CommandError("missing arguments");
        }

        private static string Join(string[] args, int from)
        {
            return string.Join(" ", args.Skip(from));
        }

        #region objects and types

        /// <summary>
        /// Unlike Engine.Find, this throws a CommandError when nothing is at the path.
        /// </summary>
        private static GameObject Find(string path)
        {
            var go = Engine.Find(path);
            if (go == null)
                throw new CommandError("no object " + path);
            return go;
        }

        private static GameObject Create(string path)
        {
            // The object is created from the last path part. When there is a parent part, that
            // parent is found or recursively created first. For A/B/C with nothing present, A is
            // made, then B under A, then C under B. A slash at the very start gives no parent.
            var slash = path.LastIndexOf('/');
            var go = new GameObject(path.Substring(slash + 1));
            if (slash > 0)
                go.transform.SetParent((Engine.Find(path.Substring(0, slash)) ?? Create(path.Substring(0, slash))).transform, false);
            return go;
        }

        private static Type FindType(string name, Type baseType)
        {
            // Types are searched in the game's assembly, then in UnityEngine's. The first type
            // whose short or full name matches and that fits the base type wins.
            var assemblies = new[] { typeof(GALDETRO.GALDETROLog).Assembly, typeof(GameObject).Assembly };
            var type = assemblies.SelectMany(x => x.GetTypes())
                .FirstOrDefault(t => (t.Name == name || t.FullName == name) && baseType.IsAssignableFrom(t));
            if (type == null)
                throw new CommandError("no type " + name);
            return type;
        }

        private static Component Get(string path, string typeName)
        {
            var type = FindType(typeName, typeof(Component));
            var component = Find(path).GetComponent(type);
            if (component == null)
                throw new CommandError("no " + typeName + " on " + path);
            return component;
        }

        private static void List(GameObject go, string path)
        {
            // One line is printed per object: its path, an inactive mark when activeSelf is false,
            // and its component type names. Children follow depth first, with their paths extended
            // by a slash.
            Console.WriteLine(path + (go.activeSelf ? "" : " (inactive)") + ": " + string.Join(", ", go.GetComponents<Component>().Select(c => c.GetType().Name)));
            foreach (Transform child in go.transform)
                List(child.gameObject, path + "/" + child.gameObject.name);
        }

        #endregion

        #region members

        private static MemberInfo FindMember(Type type, string name)
        {
            // The search walks up the base types with DeclaredOnly at each level, which reaches
            // private fields declared in base classes. At each level, a field wins over a property
            // of the same name.
            for (var t = type; t != null; t = t.BaseType)
            {
                var member = (MemberInfo)t.GetField(name, Members | BindingFlags.DeclaredOnly) ?? t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
                if (member != null)
                    return member;
            }
            throw new CommandError("no member " + name + " on " + type.Name);
        }

        /// <summary>Reads a field or property, or a list item by its index.</summary>
        private static object GetValue(object owner, string name)
        {
            int index;
            // When the owner is a list or array and the name is a whole number, the name is read
            // as an index, as in groups.0.name.
            if (owner is IList list && int.TryParse(name, out index))
                return list[index];
            var member = FindMember(owner.GetType(), name);
            return member is FieldInfo f ? f.GetValue(owner) : ((PropertyInfo)member).GetValue(owner);
        }

        private static void SetValue(object owner, string name, Func<Type, object> value)
        {
            int index;
            if (owner is IList list && int.TryParse(name, out index))
            {
                // The value is requested with the item type: the element type of an array, or the
                // first generic argument of a list.
                list[index] = value(owner.GetType().IsArray ? owner.GetType().GetElementType() : owner.GetType().GetGenericArguments()[0]);
                return;
            }
            // The value function receives the member's declared type, so parsing can fit that
            // type.
            var member = FindMember(owner.GetType(), name);
            if (member is FieldInfo f)
                f.SetValue(owner, value(f.FieldType));
            else
                ((PropertyInfo)member).SetValue(owner, value(((PropertyInfo)member).PropertyType));
        }

        /// <summary>Reads a member; a dotted name such as "tag.tagsMask" or "groups.0.name" goes into nested objects.</summary>
        public static object GetMember(object owner, string path)
        {
            // Each dotted part reads one level deeper. A null along the way makes the next read
            // throw, and Run prints that error.
            foreach (var name in path.Split('.'))
                owner = GetValue(owner, name);
            return owner;
        }

        /// <summary>Sets a member as the inspector does; a dotted name reaches into nested objects, and each is written back to its owner, as structs need.</summary>
        public static void SetMember(object owner, string path, object value)
        {
            SetMember(owner, path, type => value);
        }

        private static void SetMember(object owner, string path, Func<Type, object> value)
        {
            var names = path.Split('.');
            // Owners holds every object along the path, with owners[k] being the one that holds
            // names[k].
            var owners = new List<object> { owner };
            for (var i = 0; i < names.Length - 1; i++)
                owners.Add(GetValue(owners[i], names[i]));
            // After the leaf is set, each level is written back to its owner from the innermost
            // outward. For a.b.c on o, o.a.b.c is set, then o.a.b and o.a are reassigned. Without
            // this, a struct read by GetValue would be a boxed copy and the change would be lost.
            SetValue(owners[names.Length - 1], names[names.Length - 1], value);
            // The lambda runs inside SetValue before i changes, so it reads the intended owner.
            for (var i = names.Length - 2; i >= 0; i--)
                SetValue(owners[i], names[i], type => owners[i + 1]);
        }

        /// <summary>Wires a UnityEvent, or a new last step of an OrderedEventDispatcher, to a public method.</summary>
        public static void AddListener(object eventField, UnityEngine.Object target, string method, string argument)
        {
            // Anything that is not a UnityEvent is searched for a field holding a List of
            // UnityEvent. The first such list found gets a new event appended as its last step.
            if (!(eventField is UnityEventBase unityEvent))
            {
                var steps = eventField?.GetType().GetFields(Members).Select(f => f.GetValue(eventField)).OfType<List<UnityEvent>>().FirstOrDefault();
                if (steps == null)
                    throw new CommandError("not an event");
                steps.Add(new UnityEvent());
                unityEvent = steps[steps.Count - 1];
            }
            // Only a public method name is accepted, checked on the target's runtime type.
            if (target.GetType().GetMethod(method) == null)
                throw new CommandError("no public method " + method + " on " + target.GetType().Name);
            unityEvent.AddPersistentListener(target, method, argument);
        }

        private static void Menu(Component component, string label)
        {
            // Context menu methods are found by their label, searching from the component's own
            // type up through its bases, private ones included. The match is invoked with no
            // arguments.
            for (var t = component.GetType(); t != null; t = t.BaseType)
            {
                var method = t.GetMethods(Members | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.GetCustomAttributes<ContextMenu>().Any(c => c.menuItem == label));
                if (method != null)
                {
                    method.Invoke(component, null);
                    return;
                }
            }
            throw new CommandError("no menu " + label + " on " + component.GetType().Name);
        }

        private static void Call(Component component, string name, string[] args)
        {
            // The first public method with this name and as many parameters as given arguments is
            // chosen. Each word is parsed to its parameter's type.
            var method = component.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null)
                throw new CommandError("no public method " + name + " with " + args.Length + " arguments on " + component.GetType().Name);
            var parameters = method.GetParameters();
            method.Invoke(component, args.Select((arg, i) => Parse(arg, parameters[i].ParameterType)).ToArray());
        }

        #endregion

        #region values

        /// <summary>
        /// Number, bool, string, enum, vector "x,y[,z]", "@PATH" or "@PATH:TYPE" for an object,
        /// "asset:RESOURCEPATH" for an asset, "new" for a new serialized object; list and array
        /// items are separated by ';'.
        /// </summary>
        private static object Parse(string text, Type type)
        {
            // The word null is checked first, so it gives null whatever the type, strings
            // included.
            if (text == "null")
                return null;
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var itemType = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                // An empty text gives an empty list. Otherwise items are split on semicolons and
                // each is parsed as the item type, so an item cannot itself contain a semicolon. A
                // List is built from the filled array through its collection constructor.
                var items = text.Length == 0 ? new string[0] : text.Split(';');
                var array = Array.CreateInstance(itemType, items.Length);
                for (var i = 0; i < items.Length; i++)
                    array.SetValue(Parse(items[i], itemType), i);
                return type.IsArray ? array : Activator.CreateInstance(type, array);
            }
            // The word new makes a plain serialized class with its serialized fields filled; Unity
            // objects are excluded from this.
            if (text == "new" && type.IsClass && !typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                var instance = Activator.CreateInstance(type, true);
                Engine.CreateSerializedFields(instance);
                return instance;
            }
            if (text.StartsWith("@"))
            {
                // @PATH:TYPE returns that component. Plain @PATH returns the GameObject when the
                // member takes one, and otherwise the component of the member's type on it.
                var parts = text.Substring(1).Split(':');
                var go = Find(parts[0]);
                if (parts.Length > 1)
                    return Get(parts[0], parts[1]);
                if (type.IsInstanceOfType(go))
                    return go;
                return go.GetComponent(type) ?? throw new CommandError("no " + type.Name + " on " + parts[0]);
            }
            if (text.StartsWith("asset:"))
            {
                var asset = Resources.Load<UnityEngine.Object>(text.Substring(6)) ?? throw new CommandError("no asset " + text.Substring(6));
                // A prefab loaded for a component-typed member yields that component of the
                // prefab. Other assets are returned as loaded.
                return asset is GameObject prefab && typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : asset;
            }
            if (type == typeof(string))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text);
            if (type == typeof(Vector2) || type == typeof(Vector3))
            {
                // Vectors are written x,y or x,y,z with invariant decimals. z defaults to 0, and a
                // Vector2 drops it.
                var v = text.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                var vector = new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
                return type == typeof(Vector2) ? (object)(Vector2)vector : vector;
            }
            // The remaining types go through Convert with the invariant culture, so 0.5 parses the
            // same under any locale.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static string Format(object value)
        {
            // Unity's overloaded equality makes a destroyed object compare equal to null, so it
            // prints as null.
            if (value == null || (value is UnityEngine.Object o && o == null))
                return "null";
            // Unity objects print by their name.
            if (value is UnityEngine.Object unityObject)
                return unityObject.name;
            if (value is Vector3 v)
                return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", v.x, v.y, v.z);
            if (value is Vector2 v2)
                return string.Format(CultureInfo.InvariantCulture, "{0},{1}", v2.x, v2.y);
            // Lists print their items joined by semicolons, each formatted in turn, matching what
            // Parse reads. Strings are excluded because they are enumerable.
            if (value is IEnumerable items && !(value is string))
                return string.Join(";", items.Cast<object>().Select(Format));
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
