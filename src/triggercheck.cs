/*
 * Holds one static Vector3, savepos; no methods.
 */
using UnityEngine;

public class triggercheck : MonoBehaviour
{
    public static Vector3 savepos;
}
