/*
 * Holds one static bool flag and has no methods.
 */
using UnityEngine;

public class DailyChallangePage_BM : MonoBehaviour
{
    public static bool isDailyChalLevelPlaying;
}
