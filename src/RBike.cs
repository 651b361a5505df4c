/*
 * Swaps the rider and the body between two forms: the physics rider takes the animated rider's
 * pose before it is shown and the animated one hidden, and the 2D body gives way to the 3D one.
 */
using UnityEngine;

public class RBike : MonoBehaviour
{
    public static RBike obj;
    public GameObject animRider, phyRider, body2D, body3D;

    void Awake()
    {
        obj = this;
    }

    public void ConvertAnimToPhyChar()
    {
        // Copied before activation so the physics rider appears exactly where the animated one
        // was.
        phyRider.transform.position = animRider.transform.position;
        phyRider.transform.rotation = animRider.transform.rotation;
        phyRider.SetActive(true);
        animRider.SetActive(false);
    }

    public void ConvertBodyTo3D()
    {
        body2D.SetActive(false);
        body3D.SetActive(true);
    }
}
