// Stand-in for the Unity engine (not rebuilt): 4D vector value.
using static System.FormattableString;

namespace UnityEngine
{
    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public override string ToString() => Invariant($"({x:F2}, {y:F2}, {z:F2}, {w:F2})");
    }
}
