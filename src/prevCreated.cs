/*
 * Holds one public string, levelName; no methods.
 */
using UnityEngine;

public class prevCreated : MonoBehaviour
{
    public string levelName;
}
