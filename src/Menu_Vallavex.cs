using UnityEngine;

/// <summary>
/// The old menu's popups, held by its scene. A popup is lowered out of view (y -1) and raised back
/// (y 0) with iTween, so the buttons on it can still be found by name.
/// </summary>
public class Menu_Vallavex : MonoBehaviour
{
    public static Menu_Vallavex instance;
    public static bool InUserlvlActive;
    public GameObject menuPopup, userlvlPopup, downloadlvlPopup, createlvlPopup;

    void Awake()
    {
        instance = this;
        InUserlvlActive = userlvlPopup.transform.position.y > -1f;
    }

    static void Move(GameObject popup, float y)
    {
        iTween.MoveTo(popup, iTween.Hash("y", y, "time", 0.8f));
    }

    public static void userlvlDown()
    {
        Move(instance.userlvlPopup, -1f);
        InUserlvlActive = false;
    }

    public static void MenuUp()
    {
        Move(instance.menuPopup, 0f);
    }

    public static void DownloadlvlUp()
    {
        Move(instance.downloadlvlPopup, 0f);
    }

    public static void CreatelvlUp()
    {
        Move(instance.createlvlPopup, 0f);
    }
}
