using UnityEngine;

public static class TDPlayerPrefs
{
    public static int GetInt(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    // Nothing is synced, so syncType and priority are not used.
    public static void SetInt(string key, int value, TDPlayerPrefsSyncType syncType, int priority)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }
}
