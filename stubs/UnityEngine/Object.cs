// Stand-in for the Unity engine: objects, components and behaviours, written from the scripts' calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Unity delays destruction until after the current Update loop; this stub removes the
        /// object and its children at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject gone = (GameObject)obj;
            GameObject.all.Remove(gone);
            foreach (GameObject child in GameObject.all.ToList())
            {
                if (child.transform.parent == gone.transform) Destroy(child);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unity also calls OnEnable or OnDisable on the object's behaviours; this stub only sets
        /// the flag.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Unity runs a new behaviour's Awake and OnEnable at once; this stub runs neither, only
        /// Start in the next frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        internal bool alive => !destroyed && !gameObject.destroyed;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine
        {
            public IEnumerator steps;
            public int resumeFrame;
        }

        readonly List<Routine> routines = new List<Routine>();
        internal bool started;

        // Start, Update, FixedUpdate and OnTriggerEnter are private in the scripts: found by name.
        internal void Call(string method, params object[] args)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }

        internal bool runnable => enabled && alive && gameObject.activeInHierarchy;
        internal bool live => started && runnable;

        public void StartCoroutine(IEnumerator routine)
        {
            Routine started = new Routine { steps = routine };
            if (Step(started)) routines.Add(started);
        }

        static bool Step(Routine routine)
        {
            if (!routine.steps.MoveNext()) return false;
            int frames = routine.steps.Current is WaitForSeconds wait ? (int)System.Math.Ceiling(wait.seconds / Time.deltaTime - 0.001) : 1;
            routine.resumeFrame = Time.frameCount + frames;
            return true;
        }

        internal void ResumeCoroutines()
        {
            foreach (Routine routine in routines.ToList())
            {
                // Unity stops a behaviour's coroutines when its object is deactivated; this stub
                // keeps resuming them until the behaviour or its object is destroyed.
                if (alive && Time.frameCount >= routine.resumeFrame && !Step(routine)) routines.Remove(routine);
            }
        }
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        // Keeps the world position and rotation, as a child dropped under a new parent does.
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parent = newParent;
            position = worldPosition;
            rotation = worldRotation;
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }
    }
}
