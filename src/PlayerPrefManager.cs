/*
 * Wraps PlayerPrefs with fixed key names, integer reads that fall back to a default when the key
 * is absent, and integer arrays stored as one comma-joined string.
 */
using System.Linq;
using UnityEngine;

public static class PlayerPrefManager
{
    public const string totalScore = "totalScore", levelsUnlocked = "levelsUnlocked",
        levels_Wa_Unlocked = "levels_Wa_Unlocked", levels_Wb_Unlocked = "levels_Wb_Unlocked",
        AllbikesDone = "AllbikesDone", bikesUnlocked = "bikesUnlocked", shirtsUnlocked = "shirtsUnlocked",
        helmetsUnlocked = "helmetsUnlocked", pantsUnlocked = "pantsUnlocked", totalPacksUnlocked = "totalPacksUnlocked";

    public static int getIntVal(string key, int defaultValue)
    {
        // Falls back only when the key is missing; a stored 0 is returned as 0.
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultValue;
    }

    public static void setIntVal(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static int[] getIntArrayVal(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetString(key).Split(',').Select(int.Parse).ToArray();
        // With no key, gives defaultSize copies of defaultValue: (1, 3) gives {1, 1, 1}.
        return Enumerable.Repeat(defaultValue, defaultSize).ToArray();
    }

    public static void setIntArrayVal(string key, int[] values)
    {
        // {0, 1, 1} is stored as "0,1,1", which getIntArrayVal reads back.
        PlayerPrefs.SetString(key, string.Join(",", values));
    }
}
