/*
 * Runs the bike upgrade page. Open flies myCamera along the Mypoints_Upgrade path, activates the
 * page, enables the bike's orbit rotator, swaps set1 for set2 and selects the last bike through
 * the UpgradeController_BM on this object; Close undoes the page, rotator and set changes. Each
 * activation slides the panels in and, 0.25 seconds later, hides the unlock button if
 * CheckBikeUnlocks finds every bike unlocked, which UnlockBikes marks with 0 in the stored array.
 * The other buttons load a level or move the main camera to a close-up with a brief effect on the
 * bike.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UpgradePage_BikeMaster : MonoBehaviour {



	public LevelSelection_BikeMaster lvlSelctionScript;
	public Menu_BikeMaster menuScriptRef;
	public UpgradeController_BM upgradeCtrScriptRef;
	public RateUs_BM rateScriptRef;
	public Share_BM shareRef;
	public DiscountPop_BM discountRef;

	public GameObject[] objectsType1;
	public GameObject[] objectsType2;

	public Transform upgradeCamPos, trouserCamPos,pantCamPos ,helmetPos;
	Vector3 targPos = Vector3.zero;
	Vector3 targRotation = Vector3.zero;

	public GameObject bikeObjectRef,set1,set2,bikeUpgradeEffect;
	public static int bikeUpgradeVisits = 0;
	private float val = 150F;

    public GameObject myCamera;
    public GameObject[] Mypoints_Upgrade;
    public GameObject MyBike;

    public static UpgradePage_BikeMaster instance;

    void OnEnable () {

		if (instance == null) {
			instance = this;
		}

		foreach (GameObject t in objectsType1) {
			// Stopping first keeps a tween left over from an earlier enable from fighting the new
			// MoveFrom, and the panel goes back to its resting place before it slides in again.
			iTween.Stop (t);
			t.transform.position = RestPosition (t);
			// MoveFrom jumps the panel to 150 units above its rest position and tweens it back
			// down over 1.5 seconds; the second group rises from 150 below instead.
			iTween.MoveFrom (t, iTween.Hash ("y", t.transform.position.y + val, "time", 1.5f, "delay", 0f));
		}

		foreach (GameObject t in objectsType2) {
			iTween.Stop (t);
			t.transform.position = RestPosition (t);
			iTween.MoveFrom (t, iTween.Hash ("y", t.transform.position.y - val, "time", 1.5f, "delay", 0f));
		}

		bikeUpgradeVisits++;

        Invoke("HideUnlockBtn",0.25f);
	}


    void Awake()
    {
        instance = this;

        // The page starts hidden and is shown only when Open activates it again.
        gameObject.SetActive(false);
    }

	void OnDisable () {
	}

	// A panel's resting place, kept from the first open, before any entry tween has moved it.
	Dictionary<GameObject, Vector3> restPositions = new Dictionary<GameObject, Vector3> ();

	Vector3 RestPosition (GameObject t)
	{
		if (!restPositions.ContainsKey (t))
			restPositions [t] = t.transform.position;
		return restPositions [t];
	}


	public void Close ()
	{
		gameObject.SetActive (false);

		bikeObjectRef.GetComponent<ObjectOrbitRotator> ().enabled = false;
		set1.SetActive (true);
		set2.SetActive (false);
	}

	public void Open ()
	{
        Vector3[] myPoints = new Vector3[Mypoints_Upgrade.Length];

        for (int i = 0; i < myPoints.Length; i++)
        {
            myPoints[i] = Mypoints_Upgrade[i].transform.position;
        }

        // The path tween lasts 2 seconds, and Update keeps the camera aimed at the bike while it
        // moves.
        iTween.MoveTo(myCamera, iTween.Hash("Path", myPoints, "time", 2, "easetype", iTween.EaseType.easeOutQuad));

        Menu_BikeMaster.iAmIn = "upgrade";
		gameObject.SetActive (true);

		menuScriptRef.menuSet.SetActive (true);

		bikeObjectRef.GetComponent<ObjectOrbitRotator> ().enabled = true;
		set1.SetActive (false);
		set2.SetActive (true);



        // The last bike from ShowLastBike is both selected and recorded as the current unlocked
        // bike before CheckPNBtnsStatus refreshes the buttons.
        GetComponent<UpgradeController_BM>().chooseItem(GetComponent<UpgradeController_BM>().ShowLastBike());

        GetComponent<UpgradeController_BM>().SetCurrentUnlockedBike(GetComponent<UpgradeController_BM>().ShowLastBike());

        GetComponent<UpgradeController_BM>().CheckPNBtnsStatus();

    }

    void Update()
    {

        myCamera.transform.LookAt(MyBike.transform);
    }


    public void OpenLvlSelection ()
	{
		Close ();
		lvlSelctionScript.Open ();
	}


    /// <summary>
    /// Returns true only when every entry it checks is 0, the value UnlockBikes writes; a single
    /// nonzero entry, for example [1,0,0,...], makes it false.
    /// </summary>
    private bool CheckBikeUnlocks()
    {
        bool allUnlocked = true;

        int[] bikeLocks = PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, 1, 10);

        for (int i = 1; i < bikeLocks.Length; i++)
        {
            if (bikeLocks[i - 1] == 0)
            {
                if (allUnlocked)
                {
                    allUnlocked = true;
                }

                bikeLocks[i - 1] = 0;
                PlayerPrefManager.setIntArrayVal(PlayerPrefManager.bikesUnlocked, bikeLocks);
            }
            else
            {
                allUnlocked = false;
            }
        }

        return allUnlocked;
    }

    public void StoreUnlockBikes()
    {
        Debug.Log("unlock bikes..");

        BtnAct_AdsRelated.myScript.Call_PuchaseCheck(1);
    }

	public void UnlockBikes ()
	{
        Debug.Log("unlock bikesss ");

        // Sets indices 0 through 8 to 0, stores the array and marks AllbikesDone; with a ten-entry
        // array these are the entries CheckBikeUnlocks reads, so the HideUnlockBtn call below
        // hides the button.
        int[] bikeLocks = PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, 1, 10);
        for (int i = 1; i < 10; i++)
        {
            bikeLocks[i - 1] = 0;
            PlayerPrefManager.setIntArrayVal(PlayerPrefManager.bikesUnlocked, bikeLocks);
        }

        PlayerPrefs.SetString(PlayerPrefManager.AllbikesDone, "true");

        HideUnlockBtn ();

	}

   

	public void HideUnlockBtn ()
	{
		if (CheckBikeUnlocks()) {
			// Hides the third entry of objectsType2, so that array needs at least three elements.
			objectsType2 [2].gameObject.SetActive (false);
		}


        if (StoreButtonHandler.instance)
        {
            StoreButtonHandler.instance.CheckUnlock();
        }
    }
	public void GotoLevel ()
	{
		// A locked item blocks loading; GotoLvlFromWC below loads the same way without this check.
		if (upgradeCtrScriptRef.isItemLocked()) {
			return;
		}

		// SelectedLevel 3 gives levelToLoad 2; the game scene name is stored before LoadingScene
		// is loaded.
		LevelsManager.levelToLoad = LevelSelection_BikeMaster.SelectedLevel - 1;
		StaticVariables._SceneToLoad = "Game_Main";
		SceneManager.LoadScene("LoadingScene");
	}

	public void GotoLvlFromWC ()
	{
		LevelsManager.levelToLoad = LevelSelection_BikeMaster.SelectedLevel - 1;
		StaticVariables._SceneToLoad = "Game_Main";
		SceneManager.LoadScene("LoadingScene");
	}



	public void moveCamTo (int i)
	{


		// 1 picks the trouser view, 2 the helmet, 3 the pant view, and any other value, such as 0,
		// the default upgrade view.
		if (i == 1) {

			targPos = trouserCamPos.position;
			targRotation = trouserCamPos.rotation.eulerAngles;

		} else if (i == 2) {

			targPos = helmetPos.position;
			targRotation = helmetPos.rotation.eulerAngles;

		} else if (i == 3) {
		
			targPos = pantCamPos.position;
			targRotation = pantCamPos.rotation.eulerAngles;

		} else {
			targPos = upgradeCamPos.position;
			targRotation = upgradeCamPos.rotation.eulerAngles;
		}

		SetBikesRotation ();
		iTween.Stop (Camera.main.gameObject);
		iTween.MoveTo (Camera.main.gameObject, iTween.Hash ("position", targPos, "time", 1f));
		iTween.RotateTo (Camera.main.gameObject, iTween.Hash ("rotation", targRotation, "time", 1f));
	}

	public void SetBikesRotation ()
	{
		iTween.Stop (bikeObjectRef);
		iTween.RotateTo (bikeObjectRef, iTween.Hash ("rotation", Vector3.zero, "time", 1f));

		bikeUpgradeEffect.SetActive (true);
		Invoke ("hidebikeEffect", 1f);
	}

	void hidebikeEffect ()
	{
		// Cancelling clears any other pending hide, so after two quick SetBikesRotation calls the
		// effect hides one second after the first call.
		CancelInvoke ("hidebikeEffect");

		bikeUpgradeEffect.SetActive (false);
	}

	public void AnimateBikeObject ()
	{
		Debug.Log (" bef Complete");
		iTween.Stop (bikeObjectRef);
		// Drops the bike 5 units below its current local height with an overshooting ease over 1
		// second, while spinning it 0.6 of a turn (216 degrees) over 1.5 seconds.
		iTween.MoveTo (bikeObjectRef, iTween.Hash ("y", bikeObjectRef.transform.localPosition.y - 5f, "time", 1, "isLocal", true, "easeType",iTween.EaseType.easeInOutBack));
		iTween.RotateBy (bikeObjectRef, iTween.Hash ("y", 0.6f, "time", 1.5f));
		Invoke ("completeAnim", 1.1f);
	}

	public void completeAnim ()
	{
		Debug.Log (" on Complete");
		// Stopping cuts the unfinished spin; the bike then springs to local height 0.8 and turns
		// back to zero rotation.
		iTween.Stop (bikeObjectRef);
		iTween.MoveTo (bikeObjectRef, iTween.Hash ("y", 0.8f, "time", 0.5f, "easeType",iTween.EaseType.easeOutBack, "isLocal", true));
		iTween.RotateTo (bikeObjectRef, iTween.Hash ("rotation", Vector3.zero, "time", 1, "easeType",iTween.EaseType.easeOutBack));
	}
}
