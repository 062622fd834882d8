// Stand-in for the Unity engine (not rebuilt): component that can be enabled or disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled
        {
            get => en;
            set
            {
                if (en == value) return;
                en = value;
                if (value) Wake(); else Down(false);
            }
        }
    }
}
