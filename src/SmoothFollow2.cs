/*
 * Keeps this object height above target and distance behind it (or in front, when followBehind is
 * false), measured in target's local frame. Each frame it eases position toward that point, then
 * either eases its rotation toward facing target or snaps to look at it.
 */
using UnityEngine;

public class SmoothFollow2 : MonoBehaviour {
	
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
            wantedPosition = target.TransformPoint(0, height, -distance);
        else
            wantedPosition = target.TransformPoint(0, height, distance);
 
    // With damping 5 and a 0.02 s frame, the object covers 10% of the remaining gap.
    transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);

    if (smoothRotation) {
		Quaternion wantedRotation = Quaternion.LookRotation (target.position - transform.position, Vector3.up);
		transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
	}
		else transform.LookAt (target, target.up);
}
}
