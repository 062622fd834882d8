// Stand-in for the Unity engine (not rebuilt): 2D rigid body; no physics.
namespace UnityEngine
{
    public class Rigidbody2D : Component { }
}
