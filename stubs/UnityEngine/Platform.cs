// Stand-in for the Unity engine's time, input, screen, camera, sound, resources, saved preferences,
// scene loading, events and UI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        /// Set by the host, as the device would.
        public static Vector3 mousePosition;
        /// Not Unity's: whether the host holds the pointer down.
        public static bool mouseDown;
        public static bool GetMouseButton(int button) => mouseDown;
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// A top-down orthographic camera: the screen's centre is under the camera, screen y is world z.
    public class Camera : Behaviour
    {
        public float orthographicSize;
        public static Camera main => Player.Active().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        float pixelsPerUnit => Screen.height / (2 * orthographicSize);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(Screen.width / 2f + (p.x - c.x) * pixelsPerUnit, Screen.height / 2f + (p.z - c.z) * pixelsPerUnit, c.y - p.y);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / pixelsPerUnit, c.y - p.z, c.z + (p.y - Screen.height / 2f) / pixelsPerUnit);
        }
    }

    public class Canvas : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        /// Prints the clip's name in place of a speaker.
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
    }

    public static class Resources
    {
        /// Finds the file PATH.* in Resources beside the program.
        public static T Load<T>(string path) where T : Object, new() =>
            Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path)), Path.GetFileName(path) + ".*").Any()
                ? new T { name = Path.GetFileName(path) } : null;
    }

    /// Kept in PlayerPrefs.txt beside the program, a line KEY=VALUE each.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string file => Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        public static void DeleteAll() => values = new Dictionary<string, int>();
    }

    public class AsyncOperation
    {
        internal string sceneName;
        public float progress { get; internal set; }
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// Raised with the scene's name once the old scene is gone, for the host to build the new one.
        public static event Action<string> sceneLoaded;
        internal static AsyncOperation pending;

        public static void LoadScene(string sceneName) => pending = new AsyncOperation { sceneName = sceneName, progress = 0.9f };
        public static AsyncOperation LoadSceneAsync(string sceneName) => pending = new AsyncOperation { sceneName = sceneName };

        internal static void EndFrame()
        {
            AsyncOperation load = pending;
            if (load == null) return;
            if (load.progress < 0.9f || !load.allowSceneActivation) { load.progress = 0.9f; return; }
            pending = null;
            foreach (GameObject o in Player.objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Object.Destroy(o);
            sceneLoaded(load.sceneName);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// Listeners wired by the scene are kept apart from those added at run time, and called first.
    public class UnityEvent
    {
        List<UnityAction> persistent = new List<UnityAction>(), runtime = new List<UnityAction>();

        public void AddListener(UnityAction call) => runtime.Add(call);
        public void RemoveListener(UnityAction call) => runtime.Remove(call);
        public void RemoveAllListeners() => runtime.Clear();
        /// Not Unity's: wires a listener as a scene file does.
        public void AddPersistentListener(UnityAction call) => persistent.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in persistent.Concat(runtime).ToList()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color;
    }
}
