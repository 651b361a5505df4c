/*
 * An empty MonoBehaviour with no fields or methods.
 */
using UnityEngine;

public class DiscountPop_BM : MonoBehaviour
{
}
