// Stand-in for Unity's small runtime types (UnityEngine): Time, Debug, Application, Resources,
// coroutine yield instructions and the inspector attributes. Only what the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float frameDuration)
        {
            frameCount++;
            unscaledDeltaTime = frameDuration;
            deltaTime = frameDuration * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = time = 0f;
            frameCount = 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// The context argument is ignored and the message is written as with Log(message), while
        /// Unity also links the console entry to the context object.
        /// </summary>
        public static void Log(object message, Object context)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        /// <summary>
        /// Only the exception's type name and message are written, with no stack trace, unlike
        /// Unity, which logs the whole exception.
        /// </summary>
        public static void LogException(Exception exception)
        {
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
        }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(Engine.PersistentDataPath);
                return Engine.PersistentDataPath;
            }
        }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return Engine.LoadAsset(path) as T;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
            bytes = System.Text.Encoding.UTF8.GetBytes(text);
        }

        public TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
            text = System.Text.Encoding.UTF8.GetString(bytes);
        }

        public string text { get; internal set; }
        public byte[] bytes { get; internal set; }
    }

    /// <summary>Editor drawing: nothing is drawn; each shape is recorded in Engine.DrawnGizmos.</summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Record("Line", from, to);
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
            Record("WireCube", center, size);
        }

        private static void Record(string shape, Vector3 a, Vector3 b)
        {
            Engine.DrawnGizmos.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1},{2},{3} {4},{5},{6}", shape, a.x, a.y, a.z, b.x, b.y, b.z));
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get; set; } = 16f / 9f;
    }

    /// <summary>Holds the triggers set on it; GetBool reads one, as Unity allows.</summary>
    public class Animator : Behaviour
    {
        private readonly System.Collections.Generic.HashSet<string> triggers = new System.Collections.Generic.HashSet<string>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>
        /// A trigger stays set until ResetTrigger is called, since no state machine runs here to
        /// consume it as a transition does in Unity.
        /// </summary>
        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }

        public bool GetBool(string name)
        {
            return triggers.Contains(name);
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// The height argument is ignored and not kept, while Unity's Texture2D has both a width
        /// and a height.
        /// </summary>
        public Texture2D(int width, int height)
        {
            this.width = width;
        }

        public int width { get; private set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Width and height can be set here, while in Unity these screen values are read-only.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public class Mesh : Object
    {
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal object waiting;
        internal int frame;
        internal float resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        /// <summary>
        /// The header text is dropped, unlike Unity, which keeps it in the attribute's header
        /// field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute
    {
    }

    public sealed class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public sealed class MultilineAttribute : PropertyAttribute
    {
    }

    public class TooltipAttribute : PropertyAttribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
            menuItem = itemName;
        }

        public readonly string menuItem;
    }

    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class DisallowMultipleComponent : Attribute
    {
    }

    public sealed class ExecuteInEditMode : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>As in Unity, the scene is loaded at the start of the next frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.PendingScene = sceneName;
        }
    }
}

namespace UnityEngine
{
    /// <summary>Holds the trail time set on it.</summary>
    public class TrailRenderer : Component
    {
        public float time { get; set; } = 5f;
    }
}

namespace UnityEngine
{
    /// <summary>Holds the texture offsets set on it; mainTextureOffset is the "_MainTex" one, as in Unity.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public void SetTextureOffset(string name, Vector2 value)
        {
            textureOffsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            Vector2 value;
            return textureOffsets.TryGetValue(name, out value) ? value : Vector2.zero;
        }
    }

    /// <summary>Holds its material; as in Unity, the renderer has one of its own from the first use.</summary>
    public class MeshRenderer : Component
    {
        private Material materialValue;

        public Material material
        {
            get { return materialValue ?? (materialValue = new Material()); }
        }
    }

    public class Texture : Object
    {
    }
}

namespace UnityEditor
{
    using System.IO;
    using System.Linq;
    using UnityEngine;

    /// <summary>
    /// Stand-in for the editor's asset database (UnityEditor), for text assets: the file of the
    /// asset registered under Resources path P is Assets/Resources/P.txt under the data folder,
    /// written from the asset when its path is first asked for in a run. Refresh imports those
    /// files into their assets again.
    /// </summary>
    public static class AssetDatabase
    {
        private static readonly Dictionary<string, TextAsset> files = new Dictionary<string, TextAsset>();

        public static string GetAssetPath(Object asset)
        {
            var resourcePath = Engine.assets.FirstOrDefault(pair => pair.Value == asset).Key;
            // An asset that is not a TextAsset, or is not registered under a Resources path, gets
            // an empty string here, while Unity gives a project path for any stored asset.
            if (!(asset is TextAsset textAsset) || resourcePath == null)
                return "";
            var file = Path.Combine(Application.persistentDataPath, "Assets", "Resources", resourcePath + ".txt");
            if (!files.ContainsKey(file))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllBytes(file, textAsset.bytes);
                files[file] = textAsset;
            }
            return file;
        }

        public static void Refresh()
        {
            foreach (var file in files.Where(f => File.Exists(f.Key)))
            {
                file.Value.bytes = File.ReadAllBytes(file.Key);
                file.Value.text = System.Text.Encoding.UTF8.GetString(file.Value.bytes);
            }
        }
    }
}
