/*
 * Holds one public bool, dayTheme; no methods.
 */
using UnityEngine;

public class themeDayNight : MonoBehaviour
{
    public bool dayTheme;
}
