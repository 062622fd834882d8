// Stand-in for the Unity engine (not rebuilt): UI scroll view; only its vertical position.
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public float verticalNormalizedPosition { get; set; }
    }
}
