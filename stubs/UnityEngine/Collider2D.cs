// Stand-in for the Unity engine (not rebuilt): base of 2D colliders; no physics.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
}
