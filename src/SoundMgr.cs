/*
 * Posts sound events by name through the Fabric event manager. The play calls post PlaySound and
 * the stop calls post StopSound. MusicPlayer does not read loop or track. KillCrashPropList stops
 * every name in crashPropList and then empties the list, so each name is stopped once.
 */
using System.Collections.Generic;
using Fabric;

public static class SoundMgr
{
    // The stinger the Back button stops.
    public static string backButtonKiller;
    // Crash sounds still playing, stopped by KillCrashPropList.
    public static List<string> crashPropList = new List<string>();

    public static void PlayButtonSound(string name)
    {
        EventManager.Instance.PostEvent(name, EventAction.PlaySound, null, null);
    }

    public static void MusicPlayer(string eventName, bool loop, int track)
    {
        EventManager.Instance.PostEvent(eventName, EventAction.PlaySound, null, null);
    }

    public static void KillCrashPropList()
    {
        foreach (string prop in crashPropList)
        {
            EventManager.Instance.PostEvent(prop, EventAction.StopSound, null, null);
        }
        crashPropList.Clear();
    }

    public static void StopStinger(string name)
    {
        EventManager.Instance.PostEvent(name, EventAction.StopSound, null, null);
    }
}
