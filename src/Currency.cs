/// <summary>
/// Running totals for one currency; its balance is Received minus Spent.
/// </summary>
[System.Serializable]
public class Currency
{
    public int Received;
    public int Spent;
}
