/*
 * Animates the login page in on every enable, which Open triggers by activating the object; Close
 * just deactivates it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class logInPage_BM : MonoBehaviour
{

    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public GameObject[] objectsType3;

    private float val = 1000F;

    void Start () {
		
	}


    void OnEnable()
    {
        foreach (GameObject t in objectsType1)
        {
            iTween.Stop(t);
            iTween.MoveFrom(t, iTween.Hash("y", t.transform.position.y + val, "time", 1.5f, "delay", 0f));
        }

        // objectsType2 items grow from zero scale over one second each, starting at 0.5 seconds
        // and 0.2 apart (0.5, 0.7, 0.9).
        float delay = 0.5f;
        foreach (GameObject t in objectsType2)
        {
            iTween.Stop(t);
            iTween.ScaleFrom(t, iTween.Hash("Scale", Vector3.zero, "time", 1f, "delay", delay));
            delay += 0.2f;
        }

        foreach (GameObject t in objectsType3)
        {
            iTween.Stop(t);
            // objectsType3 fade in from alpha 0 over one second, all at once.
            iTween.FadeFrom(t, iTween.Hash("a", 0, "time", 1f));
        }
    }

	public void Close ()
	{
		gameObject.SetActive (false);
	}

	public void Open ()
	{
        Debug.Log(" open mgg ");
        gameObject.SetActive(true);
	}

}
