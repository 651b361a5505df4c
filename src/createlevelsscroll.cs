/*
 * Builds created-level tiles from the underscore-separated createulevels pref, through the static
 * mee instance that Start assigns. Each kept name gets a Createlvlgroup prefab under
 * createbuttonsholder with its prevCreated.levelName set.
 */
using System;
using UnityEngine.UI;
using UnityEngine;


using UnityEngine.SceneManagement;

public class createlevelsscroll : MonoBehaviour {
    public Texture[] aaa;
    private GameObject[] Tiles = new GameObject[20];
    private int count;
    public  GameObject createbuttonsholder;

    private GUITexture hitareaforbuttons;
    public float alphaa = 1f;
    private int newCount = 1;

    public  static createlevelsscroll mee;
	// Use this for initialization

    void Start()
    {
        mee = this;
 

        
     }

    public void setCreatedItems()
    {
        print("creating previous level box Items" + PlayerPrefs.GetString("createulevels"));
        string[] levelNames = PlayerPrefs.GetString("createulevels").Split(new[] { '_' });

        for (int i = 0; i < levelNames.Length; i++)
        {

            // Entries of two characters or fewer, including empty ones from doubled or trailing
            // underscores, make no tile but still use up an index.
            if (levelNames[i].Length > 2)
            {
                GameObject clone;
                // x is 0.01 + i / 5.3, so the third entry (i = 2) sits at about 0.387.
                clone = (GameObject)Instantiate(Resources.Load("Createlvlgroup"), new Vector3(0.01f + i / 5.3f, 0.01f, 1f), Quaternion.identity);
                clone.name = "tile" + (i + 1);
                clone.transform.parent = createbuttonsholder.transform;
                print(clone + "ffff" + levelNames[i] + "iteams");

                clone.GetComponent<prevCreated>().levelName = levelNames[i];
            }
        }



    }

        
       
     

      
	// Update is called once per frame
	void Update () {
      
	}
}
