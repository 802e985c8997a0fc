// Stand-in for the Unity engine: objects, components and messages, as the game's scripts call them.
// Plain C#: no native engine, no serialization; the frame step is in Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False for null and for an object that has been destroyed, as in the engine.</summary>
        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        /// <summary>Carried out at the end of the frame.</summary>
        public static void Destroy(GameObject obj) => Engine.toDestroy.Add(obj);

        public static void DestroyImmediate(GameObject obj) => Engine.DestroyNow(obj);

        public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>A disabled behaviour gets no Start or Update.</summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>Runs the routine up to its first yield now, then resumes it each frame.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;

        /// <summary>Objects have no parents here, so this is the object's own active flag.</summary>
        public bool activeInHierarchy => active;

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        /// <summary>The first active object of that name, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);

        /// <summary>Calls the method of that name, private ones too, on every component of this
        /// object. The host sends collisions and triggers this way, and a UI button's click.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToList())
            {
                Engine.Call(component, methodName, value);
            }
        }
    }
}
