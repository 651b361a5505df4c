/*
 * Eases this object each frame toward a point height above target and distance along target's
 * local x axis, on the negative side when followBehind is set. Its own rotation is left untouched.
 */
using UnityEngine;

public class SmoothFollow_2 : MonoBehaviour {

	public Transform target;
	public float distance = 3.0f;
	public float height = 3.0f;
	public float damping = 5.0f;
	public bool smoothRotation = true;
	public bool followBehind = true;
	public float rotationDamping = 10.0f;

	void  Update ()  {
		 Vector3 wantedPosition ;
        if(followBehind)
            wantedPosition = target.TransformPoint(-distance, height, 0);
        else
            wantedPosition = target.TransformPoint(distance, height, 0);
 
    transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
}
}
