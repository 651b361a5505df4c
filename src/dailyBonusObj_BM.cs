/*
 * Only holds two Image references, a tick and this entry's own image.
 */
using UnityEngine;
using UnityEngine.UI; 

public class dailyBonusObj_BM : MonoBehaviour {

	public Image tick, thisImg;

}
