/*
 * Shows the level-failed board when its object is enabled. It hides Bg, slides totalBiard to local
 * y 0 over 0.5 s, and at 0.5 s shows Bg again and sets the game state to LevelFail. It also plays
 * audio, hides the pause button, shows the coin count, asks for a level-fail ad and shows the
 * unlock-all object. After a one-second lock, Update raycasts each click from targetCamera and
 * picks an action by the exact name of the collider hit.
 */
using UnityEngine;
public class Levelfail : MonoBehaviour
{
    public static bool levelIsFailed = false;
    public GameObject Titleobj;
    public GameObject Home;
    public GameObject Replay;
    public GameObject Moregames;
    public GameObject Bg;
    public Camera targetCamera;
    public LevelFail_BikeMaster levelFail_BMRef;
    public GameObject pauseBtn;
    public GameObject totalBiard;
    public TextMesh mtextMesh_coins;
    public bool retryReady;
    RaycastHit hit = new RaycastHit();

    void OnEnable()
    {

        Bg.SetActive(false);
        iTween.MoveTo(totalBiard.gameObject, iTween.Hash("y", 0f, "time", .5, "delay", 0, "easetype", iTween.EaseType.linear, "islocal", true));
        Invoke("Enablebg", .5f);
        // Adds an AudioSource if none exists, so the Play call below has a component to act on.
        if (!GetComponent<AudioSource>())
            gameObject.AddComponent<AudioSource>();
        GetComponent<AudioSource>().Play();
        pauseBtn.SetActive(false);

        retryReady = false;
        // retryReady is cleared on every enable and set again one second later. Until then Update
        // returns at once and clicks do nothing.
        Invoke("MakeretryReadyTrue", 1f);
        mtextMesh_coins.text = StoreManager.GetCoins().ToString();
        if (MyAdsManager.myScript)
            MyAdsManager.myScript.LevelFailAd(LevelSelection_BikeMaster.SelectedLevel);

        GameController.Instance.unlockall.SetActive(true);
    }
    void MakeretryReadyTrue()
    {
        retryReady = true;
    }
    void adddelay()
    {

    }
    void Enablebg()
    {
        Bg.SetActive(true);

        StaticVariables.eGameState = InGameState.LevelFail;
    }

    void Update()
    {
        if (!retryReady)
            return;
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = targetCamera.ScreenPointToRay(Input.mousePosition);
            // Only objects with 3D colliders can be hit, and the button names must match exactly.
            if (Physics.Raycast(ray, out hit))
            {

                if (hit.collider.name == "Home")
                {

                    StaticVariables.eGameState = InGameState.None;
                    Debug.Log("GO home");
                    // ScaleFrom starts the button at 1.2 times its scale and animates it back.
                    // Replay uses 0.8 times for a press-in look.
                    iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
                    levelFail_BMRef.GoHome();
                }
                else if (hit.collider.name == "Levelreplay")
                {
                    StaticVariables.eGameState = InGameState.LevelFail;

                    iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", hit.transform.localScale * 0.8f, "time", 0.3f));
                    // Clears the watch-video flag that LevelfailWatchVideo sets, so a plain replay
                    // does not carry it over.
                    Menu_BikeMaster.watchVideoBtnClicked = false;
                    GameController.savepoint = Vector3.one;
                    levelFail_BMRef.Replay();
                }
                else if (hit.collider.name == "Moregames")
                {
                    if (InGameInAppCalls.instance) InGameInAppCalls.instance.OnButtonClick("moregames");
                   
                    iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
                }
                else if (hit.collider.name == "Btn_WatchVideo")
                {
                    Debug.Log("Watch video");
                    InGameInAppCalls.instance.OnButtonClick("watchreward");
                    iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", hit.transform.localScale * 1.2f, "time", 0.3f));

                }

            }
        }
    }
}
