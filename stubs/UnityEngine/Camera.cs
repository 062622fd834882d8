// Stand-in for the Unity engine (not rebuilt): camera settings and matrices; renders nothing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        Matrix4x4? projection, view;
        public bool orthographic;
        public float orthographicSize = 5, aspect = 16f / 9, nearClipPlane = 0.3f, farClipPlane = 1000;
        public Rect rect = new Rect(0, 0, 1, 1);

        public Matrix4x4 projectionMatrix
        {
            // Always orthographic, even when orthographic is false, unlike Unity, which then gives
            // a perspective matrix.
            get => projection ?? Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
            set => projection = value;
        }

        public Matrix4x4 worldToCameraMatrix
        {
            get => view ?? Matrix4x4.Scale(new Vector3(1, 1, -1)) * transform.worldToLocalMatrix;
            set => view = value;
        }

        public void ResetProjectionMatrix() => projection = null;
        public void ResetWorldToCameraMatrix() => view = null;
    }
}
