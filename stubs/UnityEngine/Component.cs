// Stand-in for the Unity engine (not rebuilt): part attached to a GameObject; finds and calls messages by name.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        static readonly ConcurrentDictionary<(Type, string), MethodInfo> methods = new ConcurrentDictionary<(Type, string), MethodInfo>();
        internal GameObject go;
        // live: OnEnable delivered and OnDisable not yet.
        internal bool en = true, awoken, started, live;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

        public void SendMessage(string method, object value = null, SendMessageOptions options = default) => go.SendMessage(method, value, options);
        public void SendMessage(string method, SendMessageOptions options) => go.SendMessage(method, options);
        public void BroadcastMessage(string method, object value = null, SendMessageOptions options = default) => go.BroadcastMessage(method, value, options);
        public void BroadcastMessage(string method, SendMessageOptions options) => go.BroadcastMessage(method, options);

        internal void Wake()
        {
            if (dead || !go.activeInHierarchy) return;
            if (!awoken) { awoken = true; Msg("Awake"); }
            if (en && !live && !dead && go.activeInHierarchy) { live = true; Msg("OnEnable"); }
        }

        internal void Down(bool destroy)
        {
            if (live) { live = false; Msg("OnDisable"); }
            if (destroy && awoken) { awoken = false; Msg("OnDestroy"); }
        }

        // Calls the most derived instance method of that name (no or one parameter); false when there is none.
        internal bool Msg(string method, object value = null)
        {
            var m = methods.GetOrAdd((GetType(), method), k =>
            {
                for (var t = k.Item1; t != null; t = t.BaseType)
                {
                    var f = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == k.Item2 && x.GetParameters().Length < 2);
                    if (f != null) return f;
                }
                return null;
            });
            if (m == null) return false;
            // Exceptions from the called method propagate to the caller here, whereas Unity logs
            // one thrown from Awake, Start or Update and goes on with the next script.
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            return true;
        }
    }
}
