// Stand-in for Unity's services (not Unity): scenes, input, PlayerPrefs, Application, WWW, logging,
// UI components, and the ad, analytics and Android device services, which are not rebuilt: each
// prints a line (see ../../../shared/ENGINE.md).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public enum KeyCode { None, Space, Escape, Delete }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.Pointer;
        /// <summary>
        /// Both methods here ignore the button number, so every button reads the same press. Unity
        /// tells the buttons apart.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => Engine.Down;
        public static bool GetMouseButton(int button) => Engine.Held;
        public static bool GetKeyDown(KeyCode key) => Engine.Key == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("log " + message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only and are lost when the process ends, whereas Unity saves
        /// PlayerPrefs on the device. Only ints are kept.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-standin")).FullName;
        public static void OpenURL(string url) => Engine.Print("open " + url);

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.Quit = true;
        }
    }

    public class AsyncOperation
    {
        internal int scene;
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
    }

    /// <summary>A real HTTP GET (HTTP_PROXY is honoured), finished when the constructor returns.</summary>
    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly byte[] bytes = new byte[0];
        public readonly string text = "", error;

        public WWW(string url)
        {
            try
            {
                HttpResponseMessage response = http.GetAsync(url).Result;
                bytes = response.Content.ReadAsByteArrayAsync().Result;
                text = Encoding.UTF8.GetString(bytes);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        /// <summary>
        /// Only a PNG's width and height are read, from the big-endian IHDR fields at bytes 16 and
        /// 20. No pixels are decoded and any other data gives null, while Unity decodes the image.
        /// </summary>
        public Texture2D texture => bytes.Length >= 24 && Encoding.ASCII.GetString(bytes, 1, 3) == "PNG"
            ? new Texture2D(BigEndian(16), BigEndian(20)) : null;

        int BigEndian(int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];
    }

    /// <summary>The Android device is not rebuilt: each call prints a line; an object-returning call
    /// gives a new stand-in object, a string-returning one the name asked for.</summary>
    public class AndroidJavaObject
    {
        readonly string type;

        public AndroidJavaObject(string className, params object[] args)
        {
            type = className;
            Engine.Print("android new " + className + Args(args));
        }

        AndroidJavaObject(string className, bool quiet) { type = className; }

        static string Args(object[] args) => "(" + string.Join(", ", args) + ")";

        public override string ToString() => type;

        T Result<T>(string member, object[] args)
        {
            Engine.Print("android " + type + "." + member + Args(args));
            object r = typeof(T) == typeof(string) ? member : new AndroidJavaObject(type + "." + member + "()", true);
            return (T)r;
        }

        public void Call(string methodName, params object[] args) => Result<object>(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Result<T>(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Result<T>(methodName, args);
        public T GetStatic<T>(string fieldName) => Result<T>(fieldName, new object[0]);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Engine.Scenes.Count;
        public static Scene GetActiveScene() => new Scene { name = Engine.Scenes[Engine.Active].name, buildIndex = Engine.Active };
        public static void LoadScene(int sceneBuildIndex) => Engine.Pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => LoadScene(Engine.IndexOf(sceneName));

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation { scene = Engine.IndexOf(sceneName) };
            Engine.Async.Add(operation);
            return operation;
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>The ad service is not rebuilt: Show prints a line and reports the ad Finished.</summary>
    public static class Advertisement
    {
        public static bool isInitialized { get; internal set; }
        public static void Initialize(string gameId, bool testMode) => isInitialized = true;
        public static void Show() => Show("video", null);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Print("ad " + placementId);
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace UnityEngine.Analytics
{
    /// <summary>The analytics service is not rebuilt: each event prints a line.</summary>
    public static class Analytics
    {
        public static void CustomEvent(string customEventName) => Engine.Print("event " + customEventName);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
