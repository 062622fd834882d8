// Stand-in for the Unity engine (not rebuilt): column-major 4x4 matrix.
namespace UnityEngine
{
    public unsafe struct Matrix4x4
    {
        fixed float e[16];

        public float this[int row, int col]
        {
            get => e[row + col * 4];
            set => e[row + col * 4] = value;
        }

        public static Matrix4x4 identity => Scale(Vector3.one);

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => Translate(pos) * Rotate(q) * Scale(s);

        public static Matrix4x4 Translate(Vector3 v)
        {
            var m = identity;
            m[0, 3] = v.x; m[1, 3] = v.y; m[2, 3] = v.z;
            return m;
        }

        public static Matrix4x4 Rotate(Quaternion q)
        {
            var m = identity;
            for (int c = 0; c < 3; c++)
            {
                var v = q * new Vector3(c == 0 ? 1 : 0, c == 1 ? 1 : 0, c == 2 ? 1 : 0);
                m[0, c] = v.x; m[1, c] = v.y; m[2, c] = v.z;
            }
            return m;
        }

        public static Matrix4x4 Scale(Vector3 v)
        {
            var m = new Matrix4x4();
            m[0, 0] = v.x; m[1, 1] = v.y; m[2, 2] = v.z; m[3, 3] = 1;
            return m;
        }

        public static Matrix4x4 Ortho(float left, float right, float bottom, float top, float near, float far)
        {
            var m = identity;
            m[0, 0] = 2 / (right - left); m[0, 3] = -(right + left) / (right - left);
            m[1, 1] = 2 / (top - bottom); m[1, 3] = -(top + bottom) / (top - bottom);
            m[2, 2] = -2 / (far - near); m[2, 3] = -(far + near) / (far - near);
            return m;
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            var m = new Matrix4x4();
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                    for (int k = 0; k < 4; k++)
                        m[r, c] += a[r, k] * b[k, c];
            return m;
        }

        float Row(int r, Vector3 p) => this[r, 0] * p.x + this[r, 1] * p.y + this[r, 2] * p.z + this[r, 3];

        public Vector3 MultiplyPoint3x4(Vector3 p) => new Vector3(Row(0, p), Row(1, p), Row(2, p));
    }
}
