// Stand-in for the Unity engine (not rebuilt): base of engine objects, with Unity's "destroyed equals null".
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool dead;

        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>
        /// Takes effect at once, unlike Unity, which destroys the object after the current frame's
        /// update.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (!o) return;
            if (o is GameObject g) g.Kill();
            else if (o is Component c) { c.Down(true); c.dead = true; c.go.comps.Remove(c); }
            else o.dead = true;
        }

        public static void DestroyImmediate(Object o) => Destroy(o);

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be cloned here; Unity also accepts a component.
            var clone = ((GameObject)original).Clone(null);
            if (clone.activeSelf) clone.Activate(true);
            return clone;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var g in EngineHost.scene)
                if (g.activeInHierarchy)
                    foreach (var c in g.comps)
                        if (c is T t) return t;
            return null;
        }

        internal Object Copy() => (Object)MemberwiseClone();

        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o is not null && !o.dead;
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;
    }
}
