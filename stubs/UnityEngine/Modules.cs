// Stand-ins for the Unity modules that src/ uses (UI, navigation, scenes, ads), with the host's
// side: the scene's objects, the build list and the frame loop. Unity is not rebuilt here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0f, 1f); }
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.AI
{
    // Records the destination; there is no path finding.
    public class NavMeshAgent : Component
    {
        public Vector3 destination;
        public void SetDestination(Vector3 target) => destination = target;
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) => Debug.Log($"Advertisement '{placementId}': no ad network here, nothing shown");
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build list of scene names, set by the host.
        public static List<string> scenes = new List<string>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, int due, int every)> invokes = new();
        internal static int frame;

        internal static int Frames(float seconds) => (int)System.MathF.Round(seconds / Time.deltaTime);

        // Runs one frame at a fixed step of 1/50 s.
        public static void RunFrame()
        {
            var live = objects.Where(g => g.activeSelf).SelectMany(g => g.components).ToArray();
            foreach (var c in live.Where(c => !c.awoken)) { c.awoken = true; c.Call("Awake"); }
            foreach (var c in live.Where(c => !c.started)) { c.started = true; c.Call("Start"); }
            foreach (var c in live) c.Call("FixedUpdate");
            foreach (var c in live) c.Call("Update");
            Time.time = ++frame / 50f;
            foreach (var i in invokes.Where(i => i.due <= frame).ToArray())
            {
                invokes.Remove(i);
                if (i.every > 0) invokes.Add((i.target, i.method, i.due + i.every, i.every));
                i.target.Call(i.method);
            }
        }

        // Empties the scene and resets the time.
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            Time.time = frame = 0;
        }
    }
}
