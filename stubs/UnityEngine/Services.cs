// Stands in for the Unity engine's log, application, input, GUI, resources and WWW, and for the
// native Android app behind AndroidJavaObject. What the host sets is what the scripts read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.WriteLine(message); }

        public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }

        public static void LogException(Exception exception) { Console.WriteLine(exception.GetType().Name + ": " + exception.Message + Environment.NewLine + exception.StackTrace); }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        public static string streamingAssetsPath { get; set; } = "StreamingAssets";
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;

        public static int height { get; set; } = 1920;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];

        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) { return Player.TakeClick(text); }

        public static string TextField(Rect position, string text) { return text; }
    }

    public static class GUILayout
    {
        public static bool Button(string text) { return Player.TakeClick(text); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// The host registers an asset; a GameObject leaves the scene and becomes a prefab.
        /// </summary>
        public static void Add(string path, Object asset)
        {
            if (asset is GameObject prefab)
            {
                foreach (Transform t in prefab.GetComponentsInChildren<Transform>(true)) Player.objects.Remove(t.gameObject);
            }
            assets[path] = asset;
        }

        // A missing asset answers null.
        public static Object Load(string path) { return assets.TryGetValue(path, out Object asset) ? asset : null; }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    /// <summary>
    /// Finished when its constructor returns: file:// URLs and paths are read from disk, http URLs
    /// are fetched (a form makes a POST), through the proxy that http_proxy names.
    /// </summary>
    public class WWW : YieldInstruction
    {
        private static readonly HttpClient client = new HttpClient();

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://"))
                {
                    HttpResponseMessage response = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
                    bytes = response.Content.ReadAsByteArrayAsync().Result;
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
                else
                {
                    bytes = File.ReadAllBytes(url.StartsWith("file://") ? url.Substring(7) : url);
                }
                text = Encoding.UTF8.GetString(bytes);
            }
            catch (Exception e)
            {
                error = (e.InnerException ?? e).Message;
            }
        }

        public byte[] bytes { get; private set; }

        public string text { get; private set; }

        public string error { get; private set; }

        public bool isDone { get { return true; } }
    }

    /// <summary>
    /// The native Android app can't run here: every Call is printed with its class, method and
    /// arguments, and Call&lt;T&gt; answers what the host set for that method (nothing set: null).
    /// </summary>
    public class AndroidJavaObject
    {
        public static readonly Dictionary<string, object> answers = new Dictionary<string, object>();

        private readonly string className;

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args) { Print(methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            Print(methodName, args);
            return answers.TryGetValue(methodName, out object answer) ? (T)answer : default(T);
        }

        private void Print(string methodName, object[] args)
        {
            Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args.Select(Format)) + ")");
        }

        private static string Format(object arg)
        {
            if (arg is bool b) return b ? "true" : "false";
            if (arg is Array array) return "[" + string.Join(", ", array.Cast<object>().Select(Format)) + "]";
            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // No scene is written here: loading is done at once.
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) { return new AsyncOperation(); }
    }
}
