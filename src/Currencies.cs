/// <summary>
/// The currencies kept; each value's number indexes CurrencyManager's array.
/// </summary>
public enum Currencies
{
    Coins
}
