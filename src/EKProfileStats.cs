/// <summary>
/// Profile stats; each value's number indexes EKProfileMgr.stats, which has three entries.
/// </summary>
public enum EKProfileStats
{
    Strength,
    Carisma,
    Agility
}
