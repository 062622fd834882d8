/// <summary>
/// One helmet entry; only whether it is owned is kept.
/// </summary>
[System.Serializable]
public class EKHelmetDef
{
    public bool owned;
}
