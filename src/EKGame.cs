/*
 * Copies the inspector's rider and camera into statics on Awake, so static code can reach them,
 * and decides quits. A quit requested by the user while FECrashed is about to show is only
 * flagged. WaitingForDelayedQuit then reports it, and EKGameState.CanUserRestartOrPause returns
 * false.
 */
using UnityEngine;

public class EKGame : MonoBehaviour
{
    public EKEvel evel;
    public Camera levelCamera;

    public static EKEvel Evel;
    public static Camera LevelCamera;

    static bool delayedQuit;

    void Awake()
    {
        Evel = evel;
        LevelCamera = levelCamera;
    }

    public static bool WaitingForDelayedQuit()
    {
        return delayedQuit;
    }

    // instant is not used: quitting is not animated.
    public static void Quit(bool userRequested, bool instant)
    {
        if (userRequested && FECrashed.IsAboutToShow())
        {
            delayedQuit = true;
            return;
        }
        delayedQuit = false;
        // EKGameState.Restart clears this flag again, so a later restart ends the quitting state.
        EKGameState.quitting = true;
        if (EKGameState.onQuit != null)
        {
            EKGameState.onQuit();
        }
    }
}
