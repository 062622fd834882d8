// Stand-in for the Unity engine (not rebuilt): position, rotation, scale and parenting of a GameObject.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform p;
        internal readonly List<Transform> kids = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => p; set => SetParent(value); }

        public void SetParent(Transform parent)
        {
            // Keeps world position and rotation but not scale; Unity's SetParent also adjusts
            // localScale so the world scale stays the same.
            Vector3 pos = position;
            Quaternion rot = rotation;
            bool was = go.activeInHierarchy;
            p?.kids.Remove(this);
            p = parent;
            p?.kids.Add(this);
            position = pos;
            rotation = rot;
            if (was != go.activeInHierarchy) go.Activate(!was);
        }

        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];

        public Vector3 position
        {
            get => p is null ? localPosition : p.TransformPoint(localPosition);
            set => localPosition = p is null ? value : p.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => p is null ? localRotation : p.rotation * localRotation;
            set => localRotation = p is null ? value : Quaternion.Inverse(p.rotation) * value;
        }

        public Vector3 up => rotation * Vector3.up;

        public Vector3 lossyScale
        {
            get
            {
                var s = p is null ? Vector3.one : p.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var m = Matrix4x4.TRS(localPosition, localRotation, localScale);
                return p is null ? m : p.localToWorldMatrix * m;
            }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get
            {
                var s = localScale;
                var m = Matrix4x4.Scale(new Vector3(1 / s.x, 1 / s.y, 1 / s.z)) * Matrix4x4.Rotate(Quaternion.Inverse(localRotation)) * Matrix4x4.Translate(-localPosition);
                return p is null ? m : m * p.worldToLocalMatrix;
            }
        }

        public Vector3 TransformPoint(Vector3 point) => localToWorldMatrix.MultiplyPoint3x4(point);
        public Vector3 InverseTransformPoint(Vector3 point) => worldToLocalMatrix.MultiplyPoint3x4(point);
    }
}
