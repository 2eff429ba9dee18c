// Stand-in for the Unity engine, the host of the game's scripts, which is not rebuilt here:
// objects, components, transforms and the other engine types, with only what src/ calls.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool dead;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : (object)a == b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Destruction takes effect at once here; Unity delays it to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.dead = true;
            if (obj is GameObject g)
            {
                SceneManager.objects.Remove(g);
                g.components.ForEach(c => c.dead = true);
            }
        }

        /// <summary>
        /// Copies each script except the Transform at index 0 and leaves Awake for the next
        /// RunFrame; Unity also copies children and calls Awake on an active clone at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            foreach (var c in original.components.Skip(1))
            {
                var script = (Component)c.MemberwiseClone();
                script.gameObject = copy;
                script.awoken = script.started = false;
                copy.components.Add(script);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Component =>
            SceneManager.objects.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Awake waits for the next RunFrame here, while Unity calls it inside AddComponent on an
        /// active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Any tag string is accepted here; Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            SceneManager.objects.Where(g => g.activeSelf && g.tag == tag).ToArray();

        /// <summary>
        /// A message with no receiver is ignored here, while Unity by default logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var c in components.ToArray()) c.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        // Calls a message method by name, private ones too, as Unity does.
        internal void Call(string method, params object[] args)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && !dead) m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            SceneManager.invokes.Add((this, methodName, SceneManager.frame + SceneManager.Frames(time), SceneManager.Frames(repeatRate)));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            rotation = new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(System.MathF.Atan2(d.x, d.z), System.MathF.Atan2(-d.y, System.MathF.Sqrt(d.x * d.x + d.z * d.z)), 0) };
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => default;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

        // Unity's order: z, then x, then y, in degrees.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * System.MathF.PI / 180, x * System.MathF.PI / 180, z * System.MathF.PI / 180) };

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

        public static Vector3 operator *(Quaternion r, Vector3 v)
        {
            var p = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), r.q);
            return new Vector3(p.X, p.Y, p.Z);
        }
    }

    public class Collider : Component { }

    public class Animator : Component
    {
        public string played;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName) => played = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true once set; in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel;

        public static void LoadLevel(string name) => Load(SceneManager.scenes.IndexOf(name), name);
        public static void LoadLevel(int index) => Load(index, index);

        static void Load(int index, object asked)
        {
            if (index < 0 || index >= SceneManager.scenes.Count)
            {
                System.Console.Error.WriteLine($"Scene {asked} is not in the build list; nothing loaded");
                return;
            }
            SceneManager.objects.ToList().ForEach(Object.Destroy);
            loadedLevel = index;
        }
    }

    public static class Random { }

    public static class Time
    {
        /// <summary>
        /// These are plain fields with a fixed step here; in Unity both are read-only and deltaTime
        /// changes from frame to frame.
        /// </summary>
        public static float time, deltaTime = 0.02f;
    }
}
