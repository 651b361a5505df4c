using UnityEngine;

/// <summary>
/// The old menu's popups; the host sets them.
/// </summary>
public static class Menu_Vallavex
{
    public static bool InUserlvlActive;
    public static GameObject menuPopup, userlvlPopup, downloadlvlPopup, createlvlPopup;

    public static void userlvlDown()
    {
        userlvlPopup.SetActive(false);
        InUserlvlActive = false;
    }

    public static void MenuUp()
    {
        menuPopup.SetActive(true);
    }

    public static void DownloadlvlUp()
    {
        downloadlvlPopup.SetActive(true);
    }

    public static void CreatelvlUp()
    {
        createlvlPopup.SetActive(true);
    }
}
