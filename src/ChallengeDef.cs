/// <summary>
/// One challenge: its text, whether it is completed, and whether it is currently one of the active
/// ones.
/// </summary>
[System.Serializable]
public class ChallengeDef
{
    public string text;
    public bool completed;
    public bool active;
}
