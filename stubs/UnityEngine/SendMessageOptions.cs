// Stand-in for the Unity engine (not rebuilt): whether a sent message needs a receiver.
namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
