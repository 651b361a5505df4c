 
/*
 * Shows the user-levels popup with staggered entry tweens and routes its buttons to the menu,
 * world selection, or the created and downloaded level lists, each of which first hides this
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class UserLevels_BM : MonoBehaviour {

	public Menu_BikeMaster menuScriptRef;
	public SelectWorld_BM woldselectionRef;

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;
	public GameObject[] objectsType3;

	public GameObject userLevelsPop, createPop1, createPop2, downloadPop;
	public Scrollbar scroll, scroll2;
	public createlevelsscroll userCreatedLvlsScriptRef;


	private float val = 1000F;

	void OnEnable () { 
	}


	void  SetScrolValToStart (){
		scroll.value = 0f;
		scroll2.value = 0f;
	}

	public void Close ()
	{
		userLevelsPop.SetActive (false);
	}
	
	public void Open ()
	{
		userLevelsPop.SetActive (true);

		foreach (GameObject t in objectsType1) {
			iTween.Stop (t);
			iTween.MoveFrom (t, iTween.Hash ("y", t.transform.position.y + val, "time", 1f, "delay", 0f));
		}


		// objectsType2 items pop in from zero scale starting at 0.3 seconds, each 0.2 later than
		// the last (0.3, 0.5, 0.7).
		float delay = 0.3f;
		foreach (GameObject t in objectsType2) {
			iTween.Stop (t);
			iTween.ScaleFrom (t, iTween.Hash ("Scale", Vector3.zero, "time", 0.5f, "delay", delay));
			delay += 0.2f;
		}

		// objectsType3 items rise from 1000 units below, 0.3 seconds apart, starting at once.
		delay = 0f;
		foreach (GameObject t in objectsType3) {
			iTween.Stop (t);
			iTween.MoveFrom (t, iTween.Hash ("y", t.transform.position.y - val, "time", 0.5f, "delay", delay));
			delay += 0.3f;
		}

		Invoke ("SetScrolValToStart", 0.5f);
		Menu_BikeMaster.IsMultiPlayer = false;
	}



	public void OpenMenu ()
	{
		Close ();
		menuScriptRef.Open (0f);
	}

	public void OpenWorldSelection ()
	{
		Close ();
		woldselectionRef.Open ();
	}

	public void closeuserlevelpop ()
	{
	}

	public void OpenCreatedLvlPop ()
	{
		Close ();
		createPop1.SetActive (true);
		// Fills the list through the static instance set in createlevelsscroll.Start, so that
		// component must have started first.
		createlevelsscroll.mee.setCreatedItems();
	}

	public void OpenDownloadedLevels ()
	{
		Close ();
		downloadPop.SetActive (true);
		downloadlevelsscroll.mee.setDownloadedItems();
	}


}
