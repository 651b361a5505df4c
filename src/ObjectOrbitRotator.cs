/*
 * Spins its object about the world Y axis at speed degrees per second, 30 by default, independent
 * of frame rate.
 */
using UnityEngine;

public class ObjectOrbitRotator : MonoBehaviour
{
    public float speed = 30f;

    void Update()
    {
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles + new Vector3(0, speed * Time.deltaTime, 0));
    }
}
