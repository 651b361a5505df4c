/*
 * Holds one public string, levelName; no methods.
 */
using UnityEngine;

public class prevDonloaded : MonoBehaviour
{
    public string levelName;
}
