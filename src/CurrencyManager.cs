/// <summary>
/// Returns the Currency for a Currencies value, using the enum's number as the array index.
/// </summary>
public static class CurrencyManager
{
    // One per Currencies value.
    static Currency[] currencies = { new Currency() };

    public static Currency GetCurrency(Currencies currency)
    {
        return currencies[(int)currency];
    }
}
