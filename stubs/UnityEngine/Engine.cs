// Stand-in for the Unity engine: the host's side. The host hands it a builder for the scenes (the
// engine's scene files are not written) and steps frames; Awake, Start, Update, coroutines, Destroy
// and LoadScene run in the engine's order. No physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Engine
    {
        public const int FramesPerSecond = 60;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static int? sceneToLoad;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, float until)> routines = new();
        static Action<int> builder;
        static bool building;
        static int frame;

        /// <summary>Ends whatever ran before (objects, routines, time, input, saved values read, the
        /// ad service) and builds the first scene.</summary>
        public static void Start(Action<int> sceneBuilder, int scene)
        {
            objects.ToList().ForEach(DestroyNow);
            routines.Clear();
            toDestroy.Clear();
            Input.down.Clear();
            Input.axes.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            frame = 0;
            PlayerPrefs.Reload();
            Advertisement.initialized = false;
            builder = sceneBuilder;
            Load(scene);
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        /// <summary>Start for new behaviours, then Update, then the routines whose wait is over;
        /// at the end Destroy and LoadScene are carried out and keys pressed this frame are let go.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = Time.timeScale / FramesPerSecond;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Running().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour && behaviour.enabled && behaviour.gameObject.active)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (var routine in routines.ToList())
            {
                if (!routine.owner || !routine.owner.gameObject.active)
                {
                    routines.Remove(routine);
                }
                else if (frame > routine.frame && Time.time >= routine.until)
                {
                    routines.Remove(routine);
                    Resume(routine.owner, routine.routine);
                }
            }
            toDestroy.ToList().ForEach(DestroyNow);
            toDestroy.Clear();
            if (sceneToLoad is int scene)
            {
                sceneToLoad = null;
                Load(scene);
            }
            Input.down.Clear();
        }

        static List<MonoBehaviour> Running() =>
            objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, frame, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        /// <summary>Every object not kept by DontDestroyOnLoad goes; the new scene's objects are
        /// all built before any of them is awoken, as when the engine reads a scene file.</summary>
        static void Load(int scene)
        {
            objects.Where(o => !o.kept).ToList().ForEach(DestroyNow);
            building = true;
            builder(scene);
            building = false;
            objects.ToList().ForEach(Wake);
        }

        /// <summary>Awake, once, for each behaviour of an active object, unless a scene is being built.</summary>
        internal static void Wake(GameObject obj)
        {
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
            {
                if (!building && obj.active && !obj.destroyed && !behaviour.awake)
                {
                    behaviour.awake = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        internal static void DestroyNow(GameObject obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            objects.Remove(obj);
            foreach (Component component in obj.components)
            {
                component.destroyed = true;
                if (component is MonoBehaviour { awake: true })
                {
                    Call(component, "OnDestroy");
                }
            }
        }

        /// <summary>Calls the target's method of that name, private or public, if it has one. As in
        /// the engine, an exception is written to the console and the frame goes on.</summary>
        internal static void Call(object target, string method, object value = null)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + "." + method + ")");
            }
        }
    }
}
