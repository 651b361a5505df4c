/*
 * Holds one static int and two static bools; no methods.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public static int lvldistance;
    public static bool Iscreatenew, islevelcomplete;
}
