// Plain stand-in for the Unity engine: objects, components, frames, coroutines and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        /// <summary>
        /// Only a GameObject can be passed here; a component gives an InvalidCastException, unlike
        /// Unity, which removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) {
            GameObject go = (GameObject)obj;
            go.destroyAt = Math.Min(go.destroyAt, Time.now + t);
        }

        public static void DontDestroyOnLoad(Object obj) {
            ((GameObject)obj).dontDestroy = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            // Only the source object's own components are copied, shallowly; its children are not,
            // unlike Unity, which clones the whole hierarchy.
            foreach (Component c in source.components.Skip(1)) {
                copy.components.Add(c.CopyTo(copy));
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is GameObject) return (T)(Object)copy;
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }
    }

    public class GameObject : Object {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal double destroyAt = double.MaxValue;
        internal bool dontDestroy, destroyed;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            // Only the flag changes: no OnEnable or OnDisable is called and the object's
            // coroutines keep running, unlike Unity.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public IEnumerable<Component> GetComponents() {
            return components;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) {
            // An undefined tag gives an empty array here, unlike Unity, which throws.
            return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag) {
            return gameObject.tag == tag;
        }

        internal Component CopyTo(GameObject go) {
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            if (c is MonoBehaviour m) m.awoken = m.started = false;
            return c;
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) {
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
        }
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }

    /// <summary>The host's side of the engine: scenes by name, one frame a call, and a clean slate.</summary>
    public static class Engine {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        internal class Routine {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double at;
            public int frame;
        }

        public static void Frame() {
            frame++;
            Time.now += 0.02 * Time.timeScale;
            List<MonoBehaviour> all = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in all.Where(b => !b.awoken).ToList()) {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in all.Where(b => !b.started).ToList()) {
                if (Runs(b)) {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame, where Unity may run it zero or several
            // times in a frame.
            foreach (MonoBehaviour b in all) if (Runs(b) && b.started) Call(b, "FixedUpdate");
            foreach (MonoBehaviour b in all) if (Runs(b) && b.started) Call(b, "Update");
            foreach (Routine r in routines.ToList()) {
                if (r.frame < frame && Time.now >= r.at - 1e-6) {
                    routines.Remove(r);
                    Resume(r);
                }
            }
            foreach (GameObject o in objects.Where(o => o.destroyAt <= Time.now + 1e-6).ToList()) DestroyNow(o);
        }

        public static void Reset() {
            objects.Clear();
            routines.Clear();
            frame = 0;
            Time.now = 0;
            Time.timeScale = 1f;
            PlayerPrefs.Reset();
        }

        internal static void Resume(Routine r) {
            if (r.owner.gameObject.destroyed || !r.steps.MoveNext()) return;
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.at = Time.now + (wait == null ? 0 : wait.seconds);
            r.frame = frame;
            routines.Add(r);
        }

        internal static void LoadScene(string name) {
            foreach (GameObject o in objects.Where(o => !o.dontDestroy).ToList()) DestroyNow(o);
            scenes[name]();
        }

        internal static void Call(Component target, string method, params object[] args) {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try {
                m?.Invoke(target, args);
            } catch (TargetInvocationException e) {
                // As Unity logs a script's exception and goes on with the frame.
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static bool Runs(MonoBehaviour b) {
            return b.enabled && b.gameObject.activeInHierarchy;
        }

        static void DestroyNow(GameObject o) {
            if (o.destroyed) return;
            for (int i = 0; i < o.transform.childCount; i++) DestroyNow(o.transform.GetChild(i).gameObject);
            o.destroyed = true;
            // OnDestroy is called even on behaviours never awoken, unlike Unity, which calls it
            // only on objects that were once active.
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) Call(b, "OnDestroy");
            objects.Remove(o);
            routines.RemoveAll(r => r.owner.gameObject == o);
        }
    }

    public class Transform : Component {
        Vector3 angles;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position;

        public Quaternion rotation {
            get { return new Quaternion(angles); }
            set { angles = value.eulerAngles; }
        }

        public Vector3 localEulerAngles {
            get { return new Quaternion(angles).eulerAngles; }
            set { angles = value; }
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent {
            get { return parentTransform; }
            // Setting null throws here and the old parent keeps this child listed, unlike Unity,
            // which detaches it.
            set { parentTransform = value; value.children.Add(this); }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) {
            return children[index];
        }

        public void Rotate(float x, float y, float z) {
            angles = angles + new Vector3(x, y, z);
        }
    }

    public class RectTransform : Transform {
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }
}
