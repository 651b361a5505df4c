/*
 * Holds a static int and a static bool; no methods.
 */
using UnityEngine;

public class Leveltarget : MonoBehaviour
{
    public static int roundedRestSeconds;
    public static bool isreset;
}
