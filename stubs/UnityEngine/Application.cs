// Stand-in for the Unity engine (not rebuilt): application settings; LoadLevel only records the name.
namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static bool isPlaying => true;
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name) => loadedLevelName = name;
    }
}
