/*
 * Shows an image ad over the menu, scaled to 0.7 unless shown full screen, and once it is closed
 * or clicked asks AdsManager to load the next level after its configured delay. Awake stores the
 * instance and hides the panel, so it stays hidden until Enable supplies a texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuAdHandler : MonoBehaviour {

    private static MenuAdHandler _instance;

    [Header("Menu Ad Components")]
    public Image menuAdBg;

    public static MenuAdHandler Instance
    {
        get
        {
            if (_instance == null) {
                _instance = Object.FindObjectOfType<MenuAdHandler>();
            }
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this; Disable();
    }

    public void Enable(Texture2D tex, bool isFullScreen = false)
    {
        if (!isFullScreen) {
            transform.localScale = Vector3.one * 0.7f;
        } else {
            transform.localScale = Vector3.one ; 
        }
        // The sprite covers the whole texture, with its pivot at the bottom-left corner.
        menuAdBg.sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0, 0));
        gameObject.SetActive(true);
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }

    public void Close()
    {
        Disable();
        AdsManager.Instance.StartCoroutine(AdsManager.Instance.LoadNextLevel(AdsManager.Instance.nextSceneLoadingDelay));        
    }

    public void ClickOnAd()
    {
        Application.OpenURL(AdsManager.Instance.menuAdMarketUrl);
        // Close runs after the URL is opened, so a click also moves on to the next level.
        Close();
    }
}
