using System.Linq;
using UnityEngine;

public static class StoreManager
{
    const string CoinsKey = "TotalCashA";

    // Index 0 is unused: levels are numbered 1..15.
    public static string[] KeysAccheivedInLevel = Enumerable.Range(0, 16).Select(n => "KeysInLevel" + n).ToArray();
    public static int[] LevelScores_KingOfBikes = Enumerable.Range(1, 15).Select(n => n * 100).ToArray();

    public static int totalCoins
    {
        get { return PlayerPrefs.GetInt(CoinsKey); }
    }

    public static int GetCoins()
    {
        return totalCoins;
    }

    // fromOutsidePlay marks bonus, purchase and video coins; they add to the same balance.
    public static void AddCoins(int amount, bool fromOutsidePlay = false)
    {
        PlayerPrefs.SetInt(CoinsKey, totalCoins + amount);
    }

    public static void DeductCoins(int amount)
    {
        PlayerPrefs.SetInt(CoinsKey, totalCoins - amount);
    }
}
