/*
 * Controls the main menu page and keeps static state other scripts read, such as the collected key
 * count and the watch-video flag GameController checks on a fail. Open shows the page now or after
 * a delay, and Show asks for a menu ad only if a MyAdsManager instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_BikeMaster : MonoBehaviour
{
    public static Menu_BikeMaster instance;
    public static bool IsMultiPlayer, watchVideoBtnClicked;
    public static int keyCollectedNumber;
    public static string iAmIn = "menu";

    public GameObject menuPage, menuSet, rateButton;
    public Image signInButton;
    public Sprite signedInSkin, signedOutSkin;

    void Awake()
    {
        instance = this;
    }

    public void Open(float delay)
    {
        // A delay of zero or less shows at once; Invoke finds Show by its name, so renaming it
        // stops delayed opens.
        if (delay > 0)
            Invoke("Show", delay);
        else
            Show();
    }

    void Show()
    {
        menuPage.SetActive(true);
        menuSet.SetActive(true);
        iAmIn = "menu";
        if (MyAdsManager.myScript)
            MyAdsManager.myScript.MenuAd(LevelSelection_BikeMaster.SelectedLevel);
    }

    public void CheckRateButton()
    {
        if (MyAdsManager.myScript.CheckIfRated())
            rateButton.SetActive(false);
    }

    public void changeSignInSkin()
    {
        // The skin is picked from the sign-in state at each call, not kept in step on its own.
        signInButton.sprite = PlayGameServicesHandler.Instance.IsSignedIn() ? signedInSkin : signedOutSkin;
    }
}
