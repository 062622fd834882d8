// Stand-in for the Unity engine (not rebuilt): base class of game scripts.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour { }
}
