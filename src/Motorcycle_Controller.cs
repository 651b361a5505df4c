/*
 * Holds one static int score; no methods.
 */
using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
    public static int score;
}
