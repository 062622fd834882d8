// Stand-in for the Unity engine (not rebuilt): axis-aligned box.
using System;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public Vector3 extents => size / 2;
        public Vector3 min => center - extents;
        public Vector3 max => center + extents;

        public void Encapsulate(Bounds b)
        {
            Vector3 a0 = min, a1 = max, b0 = b.min, b1 = b.max;
            var lo = new Vector3(Math.Min(a0.x, b0.x), Math.Min(a0.y, b0.y), Math.Min(a0.z, b0.z));
            var hi = new Vector3(Math.Max(a1.x, b1.x), Math.Max(a1.y, b1.y), Math.Max(a1.z, b1.z));
            center = (lo + hi) / 2;
            size = hi - lo;
        }
    }
}
