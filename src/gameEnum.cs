/// <summary>
/// Holds one string constant equal to StoreManager's coin key, so both name one balance.
/// </summary>
public static class gameEnum
{
    public const string Earnedcash = "TotalCashA";
}
