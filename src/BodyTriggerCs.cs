/*
 * Holds two static bool flags and has no methods.
 */
using UnityEngine;

public class BodyTriggerCs : MonoBehaviour
{
    public static bool Islevelcompleted, EditorlevelComplete;
}
