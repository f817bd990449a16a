// Stand-in for the Unity engine: game objects, components, their messages and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// Copies each component of the original's object, fields as they are, onto a new object under parent.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Unlike Unity, only the original's own components are copied, shallowly and without
            // Awake; its children are not cloned.
            GameObject from = (original as Component).gameObject, go = new GameObject(from.name + "(Clone)");
            go.components.Clear();
            foreach (Component c in from.components)
                go.components.Add(c.CopyTo(go));
            go.transform = go.GetComponent<Transform>();
            go.transform.SetParent(parent, false);
            return go.GetComponent<T>();
        }

        public static void Destroy(Object obj)
        {
            // Unlike Unity, which destroys at the end of the frame and accepts a component, this
            // removes the object and its children at once and takes only a GameObject.
            GameObject go = (GameObject)obj;
            go.destroyed = true;
            Player.objects.RemoveAll(o => o.transform.IsChildOf(go.transform));
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true, kept, destroyed;
        public string tag = "Untagged";
        public Transform transform { get; internal set; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            // Unity gives ordinary objects a plain Transform; here every object gets a
            // RectTransform.
            transform = AddComponent<RectTransform>();
            Player.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Player.Send(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => Player.Active().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject go)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = go;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Player.Run(this, routine);
        public void StopCoroutine(IEnumerator routine) => Player.routines.RemoveAll(r => r.routine == routine);
        public void StopAllCoroutines() => Player.routines.RemoveAll(r => r.owner == this);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Transform parent { get; private set; }

        public Vector3 position
        {
            // Unlike Unity, a parent's rotation and scale are ignored; only positions add up.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            this.parent = parent;
            if (worldPositionStays) position = world;
        }

        public bool IsChildOf(Transform t) => this == t || parent != null && parent.IsChildOf(t);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta, anchoredPosition;
        public Rect rect => new Rect { width = sizeDelta.x, height = sizeDelta.y };
    }

    /// Not Unity's: what the host needs to play the Unity player's part.
    public static class Player
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public float at; public int frame; }
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static int frame;

        public static List<GameObject> Active() => objects.Where(o => o.activeInHierarchy).ToList();

        /// Drops every object, as a fresh start of the program would.
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            started.Clear();
            Time.timeScale = 1;
            Input.mouseDown = false;
            SceneManagement.SceneManager.pending = null;
        }

        /// Runs one frame: Start where due, Update, the coroutines, then a requested scene switch.
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.enabled || !b.gameObject.activeInHierarchy) continue;
                if (started.Add(b) && Send(b, "Start") is IEnumerator e) Run(b, e);
                Send(b, "Update");
            }
            foreach (Routine r in routines.ToList())
                if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (routines.Contains(r) && frame > r.frame && Time.time >= r.at) Advance(r);
            SceneManagement.SceneManager.EndFrame();
        }

        /// Tells every active behaviour that the app goes to (true) or comes from the background.
        public static void ApplicationPause(bool pause)
        {
            foreach (MonoBehaviour b in Behaviours()) Send(b, "OnApplicationPause", pause);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner, routine = routine };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            if (!r.routine.MoveNext()) { routines.Remove(r); return; }
            r.frame = frame;
            r.at = Time.time + (r.routine.Current is WaitForSeconds w ? w.seconds - 0.0001f : 0);
        }

        static List<MonoBehaviour> Behaviours() => Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static object Send(object target, string message, params object[] args) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
    }
}
