public static class EKProfileMgr
{
    // One per EKProfileStats, in its order.
    public static EKProfileStat[] stats = { new EKProfileStat(), new EKProfileStat(), new EKProfileStat() };

    public static EKProfileStat GetStat(EKProfileStats stat)
    {
        return stats[(int)stat];
    }
}
