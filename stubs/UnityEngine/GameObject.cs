// Stand-in for the Unity engine (not rebuilt): scene object holding components, activation and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            comps.Add(transform = new Transform { go = this });
            EngineHost.scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.p is null || transform.p.go.activeInHierarchy);

        /// <summary>
        /// Matches the whole name only, while Unity's GameObject.Find also follows a path
        /// containing slashes through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => EngineHost.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.go = this;
            comps.Add(c);
            c.Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in comps) if (c is T t) return t;
            return default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(list, includeInactive);
            return list.ToArray();
        }

        void Collect<T>(List<T> list, bool all)
        {
            if (!all && !activeInHierarchy) return;
            list.AddRange(comps.OfType<T>());
            foreach (var k in transform.kids) k.go.Collect(list, all);
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Activate(value);
        }

        // Called when activeInHierarchy of this object (and its self-active descendants) changed.
        internal void Activate(bool on)
        {
            foreach (var c in comps.ToArray()) if (on) c.Wake(); else c.Down(false);
            foreach (var k in transform.kids.ToArray()) if (k.go.activeSelf) k.go.Activate(on);
        }

        internal void Kill()
        {
            Fall(false);
            Fall(true);
            transform.p?.kids.Remove(transform);
        }

        // First pass: OnDisable/OnDestroy down the tree; second pass: mark destroyed and drop from the scene.
        void Fall(bool bury)
        {
            foreach (var c in comps.ToArray()) if (bury) c.dead = true; else c.Down(true);
            if (bury) { dead = true; EngineHost.scene.Remove(this); }
            foreach (var k in transform.kids.ToArray()) k.go.Fall(bury);
        }

        internal GameObject Clone(Transform parent)
        {
            var g = new GameObject(parent is null ? name + "(Clone)" : name) { activeSelf = activeSelf };
            var t = g.transform;
            t.localPosition = transform.localPosition;
            t.localRotation = transform.localRotation;
            t.localScale = transform.localScale;
            if (parent is not null) { t.p = parent; parent.kids.Add(t); }
            foreach (var c in comps)
            {
                if (c == transform) continue;
                // Copies every field shallowly, so references still lead to the original's
                // objects; Unity copies only serialized fields and points references within the
                // cloned hierarchy at the copies.
                var k = (Component)c.Copy();
                k.go = g;
                k.awoken = k.started = k.live = k.dead = false;
                g.comps.Add(k);
            }
            foreach (var k in transform.kids) k.go.Clone(t);
            return g;
        }

        public void SendMessage(string method, object value = null, SendMessageOptions options = default) => Send(method, value, options, false);
        public void SendMessage(string method, SendMessageOptions options) => Send(method, null, options, false);
        public void BroadcastMessage(string method, object value = null, SendMessageOptions options = default) => Send(method, value, options, true);
        public void BroadcastMessage(string method, SendMessageOptions options) => Send(method, null, options, true);

        void Send(string method, object value, SendMessageOptions options, bool down)
        {
            if (!Deliver(method, value, down) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {method} has no receiver!");
        }

        bool Deliver(string method, object value, bool down)
        {
            if (!activeInHierarchy) return false;
            bool any = false;
            foreach (var c in comps.ToArray()) if (c is MonoBehaviour && !c.dead) any |= c.Msg(method, value);
            if (down) foreach (var k in transform.kids.ToArray()) any |= k.go.Deliver(method, value, down);
            return any;
        }
    }
}
