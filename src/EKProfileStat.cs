/// <summary>
/// One profile stat's current value, held in EKProfileMgr under an EKProfileStats index.
/// </summary>
[System.Serializable]
public class EKProfileStat
{
    public float CurValue;
}
