// Stand-in for the video capture and sharing service (not rebuilt): keeps its two states and logs.
using UnityEngine;

public static class UtilsVideo
{
    public static bool recording = true;
    public static bool viewShown;

    public static void StopRecording()
    {
        Debug.Log("Video recording stopped");
        recording = false;
    }

    public static void ShowView()
    {
        Debug.Log("Video share view shown");
        viewShown = true;
    }
}
