/*
 * Holds game-wide session state and counters as statics and carries out restarts. Pause keeps
 * Unity's time scale at 0 or 1 in step with its flag. Unless a restart is deferred because the
 * crash popup is about to show, Restart unpauses and clears quitting. It then moves EKGame.Evel to
 * the current start, calls the onRestart subscribers and sends OnRestart to every object under the
 * level. CanUserRestartOrPause is false while quitting, or while a restart or quit is pending.
 */
using System;
using UnityEngine;

public static class EKGameState
{
    public static Action onRestart;
    public static Action onQuit;

    public static float PlayTime;
    public static int GamesPlayed, JumpsAttempted, SuccessfulJumps, TotalCrashes;

    static bool paused;
    static bool delayedRestart;
    internal static bool quitting;

    public static void Pause(bool pause)
    {
        paused = pause;
        Time.timeScale = pause ? 0f : 1f;
    }

    public static bool IsPaused()
    {
        return paused;
    }

    public static bool IsQuitting()
    {
        return quitting;
    }

    public static bool WaitingForDelayedRestart()
    {
        return delayedRestart;
    }

    public static bool CanUserRestartOrPause()
    {
        return !quitting && !delayedRestart && !EKGame.WaitingForDelayedQuit();
    }

    public static void Restart(bool userRequested)
    {
        // While the crash popup is about to show, FECrashed carries out the restart later.
        if (userRequested && FECrashed.IsAboutToShow())
        {
            delayedRestart = true;
            return;
        }
        delayedRestart = false;
        // Every restart unpauses, so the time scale returns to 1.
        Pause(false);
        quitting = false;

        LevelSetup level = LevelMgr.CurrentLevelSetup;
        // With no level, no Evel, or curStart at or past the end of starts, the rider stays where
        // it is.
        if (EKGame.Evel != null && level != null && level.curStart < level.starts.Count)
        {
            EKGame.Evel.transform.position = level.starts[level.curStart].position;
        }
        if (onRestart != null)
        {
            onRestart();
        }
        // Only the level hears OnRestart: FEEventsDebugGUI.OnRestart would restart again.
        if (level != null)
        {
            level.gameObject.BroadcastMessage("OnRestart", SendMessageOptions.DontRequireReceiver);
        }
    }
}
