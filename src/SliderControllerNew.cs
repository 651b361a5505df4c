/*
 * Moves the Slider object sideways with mouse drags, keeps its momentum after release, and eases
 * it back when it passes maxLeft or maxRight. Update does nothing until isReady is true, and
 * OnDisable resets the position and the drag flags.
 */
using UnityEngine;

public class SliderControllerNew : MonoBehaviour {
	public static SliderControllerNew Mee;
	Vector3 originalPos;
	public bool isReady;
	public GameObject Slider;
	float xdiff;
	float initx;
	float offset;
	float Maxlimit;
	float Minlimit;
	public bool onpress;
	public bool isMoving;
	public int maxRight;
	public float maxLeft;
	
	
	// Use this for initialization
	void Start () 
	{
		Mee = this;
		originalPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!isReady) 
		{
			return;	
		}
		if (Input.GetMouseButtonDown(0)) 
		{
			onpress = true;
			initx = Input.mousePosition.x;
		}
		if (Input.GetMouseButtonUp(0)) {
			onpress = false;
			SoundManager.obj.PlaySource1Clip(0,0);
		}
		if (onpress) {
			xdiff = Input.mousePosition.x - initx;
			initx = Input.mousePosition.x;
			// A 100-pixel drag in one frame gives offset 0.53, and the doubled offset below moves
			// Slider 1.06 units.
			offset = xdiff * 0.0053f;
		} else {
			// Once the button is released, the offset shrinks by 5% each frame (0.53, then about
			// 0.50), so Slider coasts to a stop.
			offset = offset * 0.95f;
		}

		Slider.transform.position =new Vector3(offset * 2 + Slider.transform.position.x, Slider.transform.position.y, Slider.transform.position.z);

		if (Slider.transform.position.x >= maxRight)
		{
			Slider.transform.position = Vector3.Lerp(Slider.transform.position,new Vector3(maxRight, Slider.transform.position.y, Slider.transform.position.z), 10.0f * Time.deltaTime); 
			
		}
		if (Slider.transform.position.x <= maxLeft)
		{
			Slider.transform.position = Vector3.Lerp(Slider.transform.position,new Vector3(maxLeft, Slider.transform.position.y, Slider.transform.position.z), 10.0f * Time.deltaTime); 
		}
	}

	void OnDisable()
	{
		// Restores the local position this object had in Start, applied to Slider.
		Slider.transform.localPosition = originalPos;
		isMoving = false;
		onpress = false;
	}
}
