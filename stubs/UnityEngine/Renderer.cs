// Stand-in for the Unity engine (not rebuilt): base of drawable components.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
}
