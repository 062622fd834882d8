// Stand-in for the Unity engine (not rebuilt): the host's frame loop and reset; not Unity API.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.realtimeSinceStartup += deltaTime;
            var list = new List<Component>();
            foreach (var g in scene.ToArray())
                foreach (var c in g.comps)
                    if (c is Behaviour && c.live) list.Add(c);
            // Only Start, Update and LateUpdate are sent; unlike Unity's loop there is no
            // FixedUpdate, physics or coroutine step.
            foreach (var m in new[] { null, "Update", "LateUpdate" })
                foreach (var c in list)
                {
                    if (!c.live) continue;
                    if (!c.started) { c.started = true; c.Msg("Start"); }
                    if (m != null && c.live) c.Msg(m);
                }
        }

        public static void HoldButton(string name, bool down)
        {
            if (down) Input.held.Add(name); else Input.held.Remove(name);
        }

        public static void Clear()
        {
            foreach (var g in scene.ToArray()) Object.Destroy(g);
            scene.Clear();
            Input.held.Clear();
            Time.timeScale = 1;
            Time.deltaTime = Time.realtimeSinceStartup = 0;
            PlayerPrefs.DeleteAll();
            Application.loadedLevelName = null;
            Application.targetFrameRate = -1;
        }
    }
}
