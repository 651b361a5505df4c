/*
 * Level-fail panel. On enable it claims the static mee slot if it is free, resets Time.timeScale
 * to 1, slides objectsType1 in from 100 units left, scales objectsType2 up from zero in 0.2 s
 * steps starting at 0.5 s, and shows a random fail caption. On disable it frees mee. Buttons hide
 * the panel or reload through LoadingScene, with ResumeFromSave aiming at Game_Main instead of the
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelFail_BikeMaster : MonoBehaviour
{
    public GameObject[] objectsType1;
    public GameObject[] objectsType2;
    public static LevelFail_BikeMaster mee;
    public Text textToShow;

    float val = 100.0f;
    string[] failText = new string[] {"Try  again now!","You Failed!","Track Crash!","Bike Busted!"};
    void OnEnable()
    {
        if (LevelFail_BikeMaster.mee == null)
            LevelFail_BikeMaster.mee = this;


        Time.timeScale = 1;

        foreach (GameObject obj in objectsType1)
        {
            iTween.MoveFrom(obj, iTween.Hash("x", obj.transform.position.x - val, "time", 0.5f, "delay", 0f));
        }

        float delay = 0.5f;
        foreach (GameObject obj in objectsType2)
        {
            iTween.ScaleFrom(obj, iTween.Hash("Scale", Vector3.zero, "time", 1.0f, "delay", delay));
            delay += 0.2f;
        }
        // Integer Random.Range excludes the upper bound, so any of the four captions can be
        // chosen.
        textToShow.text = failText[Random.Range(0, failText.Length)];
    }

    void OnDisable()
    {
        if (LevelFail_BikeMaster.mee != null)
            LevelFail_BikeMaster.mee = null;
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void Replay()
    {
        Close();
        StaticVariables._SceneToLoad = "MENU_BIKEMASTER";
        SceneManager.LoadScene("LoadingScene");
    }

    public void GoHome()
    {
        StaticVariables._SceneToLoad = "MENU_BIKEMASTER";
        SceneManager.LoadScene("LoadingScene");
        GameController.totalFails = 0;
    }
    public void ResumeFromSave()
    {
        StaticVariables._SceneToLoad = "Game_Main";
        SceneManager.LoadScene("LoadingScene");
    }
}
