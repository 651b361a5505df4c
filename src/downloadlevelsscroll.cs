/*
 * Builds downloaded-level tiles from the underscore-separated ulevels pref, through the static mee
 * instance set in Start, giving each name a Downloadlevelsicon prefab under downloadbuttonsholder
 * and setting its prevDonloaded.levelName.
 */
using System;
using UnityEngine.UI;
using UnityEngine;


using UnityEngine.SceneManagement;

public class downloadlevelsscroll : MonoBehaviour {
    public Texture[] aa;
     public GameObject downloadbuttonsholder;

    private GUITexture hitareaforbuttons;
    private int count;
    public static downloadlevelsscroll mee;
    public float alphaa = 1f;
    private int newCount = 1;

    void Start()
    {
        mee = this;

     }

    public void setDownloadedItems()
    {

        // Empty entries are dropped, so an empty pref makes no tile.
        string[] levelNames = PlayerPrefs.GetString("ulevels").Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
        print("user player pref=="+PlayerPrefs.GetString("ulevels"));

        for (int i = 0; i < levelNames.Length; i++)
        {
       
            GameObject clone;
            // Every non-empty name gets a tile and indices stay packed: "a__b" puts b at i = 1, x
            // = 0.01 + 1 / 5.3, about 0.199.
            clone = (GameObject)Instantiate(Resources.Load("Downloadlevelsicon"), new Vector3(0.01f + i / 5.3f, 0.01f, 1f), Quaternion.identity);
            clone.name = "tile" + (i + 1);
            clone.transform.parent = downloadbuttonsholder.transform;
		clone.GetComponent<prevDonloaded>().levelName=levelNames[i];

        }
    }
 
	// Update is called once per frame
	void Update () {
      
	}
}
