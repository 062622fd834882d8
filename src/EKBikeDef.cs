/// <summary>
/// One bike's entry: its ID, whether it is owned, its prices and its jump record.
/// </summary>
[System.Serializable]
public class EKBikeDef
{
    public int numericID;
    public float LongestSuccessfulJump;
    public bool owned;
    public int price;
    public int upgradePrice;
}
