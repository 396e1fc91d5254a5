// Stand-in for the Unity engine's platform services: Time, Input, PlayerPrefs (kept in a file in
// Application.persistentDataPath), Application, QualitySettings, Debug, SceneManager, and the
// Android bridge (AndroidJavaClass, AndroidJavaObject), which records the calls made on it; there
// is no device, so startActivity prints the intent it receives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        // Inside FixedUpdate the frame time is the fixed step, as in the engine.
        public static float deltaTime => Engine.inFixedStep ? Engine.FixedStep : Engine.FrameTime * timeScale;
        public static float time => (float)Engine.time;
        public static float timeScale { get; set; } = 1f;
    }

    public static class Input
    {
        // True during the one frame in which the screen is touched.
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.touched;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(FilePath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 3)
                {
                    values[parts[0]] = parts[1] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
                }
            }
        }

        public static void Save() => File.WriteAllLines(FilePath, values.Select(v => v.Key + "\t"
            + (v.Value is float f ? "float\t" + f.ToString("R", CultureInfo.InvariantCulture) : "string\t" + v.Value)));

        public static float GetFloat(string key, float defaultValue = 0f) =>
            values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;

        public static string GetString(string key, string defaultValue = "") =>
            values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        Android
    }

    public static class Application
    {
        static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");

        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// The platform is always Android here, whatever the program runs on; Unity reports the
        /// actual runtime platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string persistentDataPath { get; internal set; } = ".";

        public static void OpenURL(string url) => Debug.Log("[Device] opens " + url);

        // No renderer here: the screenshot is a blank placeholder image.
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), BlankPng);
            Debug.Log("[Device] screenshot saved as " + filename);
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public class AndroidJavaObject
    {
        readonly string description;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            description = className + (args.Length > 0 ? "(" + Join(args) + ")" : "");
        }

        static string Join(object[] args) => string.Join(", ", args.Select(a => a?.ToString()));

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + Join(args) + ")");
            // Every typed call gives back this same object cast to T and runs nothing; the real
            // bridge returns the Java method's result converted to T.
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + Join(args) + ")");
            if (methodName == "startActivity")
            {
                Debug.Log("[Device] startActivity " + Join(args));
            }
        }

        public override string ToString() => description + (calls.Count > 0 ? " { " + string.Join(", ", calls) + " }" : "");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className) : base(className) => this.className = className;

        // A static field reads as its qualified name; an object field as a new object of that name.
        public T GetStatic<T>(string fieldName) =>
            typeof(T) == typeof(string) ? (T)(object)(className + "." + fieldName) : (T)(object)new AndroidJavaObject(className + "." + fieldName);

        /// <summary>
        /// Makes a new object named after the method instead of calling it, with the arguments kept
        /// in its description.
        /// </summary>
        public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(className + "." + methodName, args);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex => Engine.sceneIndex;
        public string name => Engine.SceneName;
    }

    public static class SceneManager
    {
        // The scene changes at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene();
    }
}
