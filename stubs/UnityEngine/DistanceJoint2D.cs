// Stand-in for the Unity engine (not rebuilt): 2D distance joint data; no physics.
namespace UnityEngine
{
    public class DistanceJoint2D : Behaviour
    {
        public Vector2 anchor, connectedAnchor;
        public Rigidbody2D connectedBody;
    }
}
