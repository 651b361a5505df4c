/*
 * Offers a watch-video popup. Awake stores the instance in the static mee. OnEnable hides Bg and
 * shows it again at 0.5 s, then slides totalBiard up from 0.5 s to 1 s. Unlike Levelfail, clicks
 * work straight away because retryReady is set true at once. CloseButton swaps this popup for the
 * level-fail screen, and WatchVideoBtn asks for the "watchresume" video and sets
 * Menu_BikeMaster.watchVideoBtnClicked.
 */
using UnityEngine;
public class LevelfailWatchVideo : MonoBehaviour
{
    public GameObject Bg;
    public Camera targetCamera;
    public static LevelfailWatchVideo mee;

    public LevelFail_BikeMaster levelFail_BMRef;
    public GameObject pauseBtn;
    public GameObject totalBiard;

    public bool retryReady;
    RaycastHit hit = new RaycastHit();
    void Awake()
    {
        mee = this;

    }
    void OnEnable()
    {
        print("999999999999999999999999999999");
        Bg.SetActive(false);
        // The 0.5 s delay means the board starts moving only when Enablebg shows Bg, and it
        // finishes at 1 s.
        iTween.MoveTo(totalBiard.gameObject, iTween.Hash("y", 0f, "time", .5, "delay", 0.5, "easetype", iTween.EaseType.linear, "islocal", true));
        Invoke("Enablebg", .5f);
        if (!GetComponent<AudioSource>())
            gameObject.AddComponent<AudioSource>();
        GetComponent<AudioSource>().Play();
        pauseBtn.SetActive(false);

        retryReady = true;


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
    }

    void Update()
    {
        if (!retryReady)
            return;
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = targetCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.name == "CloseButton")
                {
                    Debug.Log("Close Button");
                    iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", hit.transform.localScale * 1.2f, "time", 0.3f));
                    // Deactivating this object stops its Update. Activating levelFailRef runs that
                    // screen's OnEnable, including its one-second click lock.
                    gameObject.SetActive(false);
                    GameController.Instance.levelFailRef.gameObject.SetActive(true);

                }
                else if (hit.collider.name == "WatchVideoBtn")
                {

                    iTween.ScaleFrom(hit.transform.gameObject, iTween.Hash("scale", hit.transform.localScale * 0.8f, "time", 0.3f));
                    InGameInAppCalls.instance.OnButtonClick("watchresume");
                    Menu_BikeMaster.watchVideoBtnClicked = true;

                }

            }
        }
    }
}
