// Stand-in for the Unity engine (not rebuilt): buttons held by the host (EngineHost.HoldButton).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>();

        public static bool GetButton(string name) => held.Contains(name);
    }
}
