// Stand-in for the Unity engine: the value types, components and services that the game's scripts
// call. No physics integration, rendering, sound output or asset loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    public class Transform : Component
    {
        const float Radians = MathF.PI / 180;
        public Vector3 position;
        Vector3 angles;

        /// <summary>Degrees from 0 to 360. With no parents, local and world are the same.</summary>
        public Vector3 localEulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        /// <summary>The engine's z axis turned by the angles: yaw 0 faces +z, yaw 180 faces -z.</summary>
        public Vector3 forward
        {
            get
            {
                float pitch = angles.x * Radians, yaw = angles.y * Radians;
                return new Vector3(MathF.Cos(pitch) * MathF.Sin(yaw), -MathF.Sin(pitch), MathF.Cos(pitch) * MathF.Cos(yaw));
            }
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            localEulerAngles = new Vector3(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) / Radians, MathF.Atan2(d.x, d.z) / Radians, 0);
        }

        /// <summary>Adds to the angles: exact for a turn about one axis, the only kind the scripts make.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => localEulerAngles = angles + new Vector3(xAngle, yAngle, zAngle);

        static float Wrap(float degrees) => (degrees % 360 + 360) % 360;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class Collider : Component { }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float height;
    }

    public class Collision
    {
        public Collision(GameObject gameObject) => this.gameObject = gameObject;
        public GameObject gameObject { get; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        /// <summary>The host's side: the clip that the last CrossFade named, null once stopped.</summary>
        public string playing { get; private set; }
        public void CrossFade(string animation, float fadeLength) => playing = animation;
        public void Stop() => playing = null;
    }

    public class AudioClip : Object { }

    /// <summary>No sound output: Play writes the clip's name to standard output.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + clip?.name);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>Every level ships with the game, so each is streamed in whole.</summary>
        public static float GetStreamProgressForLevel(int levelIndex) => 1;
        public static void OpenURL(string url) => Console.WriteLine("open: " + url);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }

        /// <summary>Scaled time since the start, which WaitForSeconds waits on.</summary>
        public static float time { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

        /// <summary>The host's side: the key is down during the next frame.</summary>
        public static void PressKey(KeyCode key) => down.Add(key);

        /// <summary>The host's side: the axis keeps this value until it is set again.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    /// <summary>Saved values, kept as key=value lines in the file that PLAYERPREFS_FILE names
    /// (playerprefs.txt in the working folder without it), read at first use and written by Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        public static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key) => Values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
        internal static void Reload() => values = null;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Carried out at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
