/*
 * Holds one static bool flag and has no methods.
 */
using UnityEngine;

public class DailyChallengeTimer : MonoBehaviour
{
    public static bool DailyChallangeActive;
}
