// Stand-in for the Unity engine, so that the scripts in src/ build and run without it: only the members
// that they call, and the least that a host needs to drive them (set input, read what was drawn and asked).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Set by Destroy; the host removes the object after the frame.
        /// </summary>
        public bool destroyed;

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";

        public bool active = true;

        public Transform transform;

        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return this.GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return this.components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Calls the method of that name on each script that has one: the scripts' Start, Update, OnGUI and
        /// collision methods override nothing, so they are found by name.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in this.GetComponents<MonoBehaviour>())
            {
                var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => this.gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return this.gameObject.GetComponent<T>();
        }
    }

    public enum Space
    {
        World,
        Self,
    }

    public struct Vector2
    {
        public float x;

        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;

        public float y;

        public float z;

        public override string ToString() => $"({this.x:0.##}, {this.y:0.##}, {this.z:0.##})";
    }

    public class Transform : Component
    {
        /// <summary>
        /// Angles in degrees, added up as they are turned, not wrapped.
        /// </summary>
        public Vector3 eulerAngles;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            this.Rotate(xAngle, yAngle, zAngle, Space.Self);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            this.eulerAngles.x += xAngle;
            this.eulerAngles.y += yAngle;
            this.eulerAngles.z += zAngle;
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Runs the coroutine through at once; a WWW that it yields has completed in its constructor.
        /// </summary>
        public void StartCoroutine_Auto(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    /// <summary>
    /// A blank placeholder: a name and no pixels.
    /// </summary>
    public class Texture : Object
    {
    }

    public class GUIText : Component
    {
        public string text = String.Empty;
    }

    public class GUISkin : Object
    {
    }

    public class GUIStyle
    {
        public string name;

        public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public TouchPhase phase;
    }

    /// <summary>
    /// The touches and the key pressed are set by the host for one frame.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];

        public static string keyDown;

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetKeyDown(string name) => name == keyDown;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width = 1080;

        public static int height = 1920;
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static float value => (float)generator.NextDouble();

        /// <summary>
        /// The upper end is excluded, as in Unity's int overload.
        /// </summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public struct Rect
    {
        public float x;

        public float y;

        public float width;

        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= this.x && point.x < this.x + this.width && point.y >= this.y && point.y < this.y + this.height;

        public override string ToString() => $"({this.x}, {this.y}, {this.width}, {this.height})";
    }

    /// <summary>
    /// Immediate-mode controls: each is recorded in drawn; a button is true when the host's click of this
    /// frame lies inside it, and a text field returns what the host typed inside it this frame.
    /// </summary>
    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static GUISkin skin;

        public static Vector2? click;

        public static Vector2? typeAt;

        public static string typed;

        public static List<(string kind, Rect rect, string text, string style)> drawn = new List<(string, Rect, string, string)>();

        internal static bool Draw(string kind, Rect position, string text, GUIStyle style)
        {
            drawn.Add((kind, position, text, style?.name));
            return click is Vector2 point && position.Contains(point);
        }

        public static bool Button(Rect position, string text) => Draw("Button", position, text, "button");

        public static bool Button(Rect position, string text, GUIStyle style) => Draw("Button", position, text, style);

        public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text, style);

        public static string TextField(Rect position, string text, GUIStyle style)
        {
            Draw("TextField", position, text, style);
            return typeAt is Vector2 point && position.Contains(point) ? typed : text;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            Draw("Window", clientRect, text, style);
            func(id);
            return clientRect;
        }
    }

    public static class GUILayout
    {
        public static bool Button(string text) => GUI.Draw("Button", default, text, "button");
    }

    /// <summary>
    /// LoadLevel and Quit are recorded for the host, which acts on them after the frame.
    /// </summary>
    public static class Application
    {
        public static int? levelToLoad;

        public static bool quit;

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
            Debug.Log("LoadLevel " + index);
        }

        public static void Quit()
        {
            quit = true;
            Debug.Log("Quit");
        }

        /// <summary>
        /// There is no browser here, so the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// A real HTTP GET, done in the constructor, so it has completed when a coroutine yields it.
    /// </summary>
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient();

        public string error;

        public WWW(string url)
        {
            try
            {
                var response = client.GetAsync(url).Result;
                this.error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                this.error = e.GetBaseException().Message;
            }
        }

        /// <summary>
        /// URL-encoding in UTF-8, with a space as +.
        /// </summary>
        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
    }
}
