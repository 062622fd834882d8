/// <summary>
/// Sync choices passed to TDPlayerPrefs.SetInt, which does not read them.
/// </summary>
public enum TDPlayerPrefsSyncType
{
    MostRecent
}
