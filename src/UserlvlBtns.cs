/*
 * Handles mouse clicks on the user-levels screen. Each press, while Menu_Vallavex reports that
 * screen active, is tested against GUITextures looked up by name, and every one hit runs its
 * action: close, open downloads, open create, or slide between two tab groups. A flag set on every
 * handled click blocks the downTab1 action for two seconds.
 */
using System;
using UnityEngine;

public class UserlvlBtns : MonoBehaviour
{
  private bool _boolean;
  private int[] tabSeries = new int[10]
  {
    1,
    101,
    201,
    301,
    401,
    501,
    601,
    701,
    801,
    901
  };

  private void Start()
  {
    // Group2 starts fully transparent until the nextDownTabs button fades it in.
    iTween.FadeTo(GameObject.Find("Group2").gameObject, iTween.Hash("alpha", 0, "time", 0.5f, "delay", 0.01, "easetype", "easeInExpo"));
  }

  private void Update()
  {
    if (!Input.GetMouseButtonDown(0))
      return;
    BtnClicksdown(Input.mousePosition);
  }

  private void BtnClicksdown(Vector2 position)
  {
    if (!Menu_Vallavex.InUserlvlActive)
      return;
    if (GameObject.Find("uselvlpopupclose").GetComponent<GUITexture>().GetScreenRect().Contains(position))
    {
      Menu_Vallavex.userlvlDown();
      Menu_Vallavex.MenuUp();
    }
    if (GameObject.Find("Download").GetComponent<GUITexture>().GetScreenRect().Contains(position))
    {
      Menu_Vallavex.DownloadlvlUp();
      Menu_Vallavex.userlvlDown();
      downloadlevelsscroll.mee.setDownloadedItems();
    }
    if (GameObject.Find("create").GetComponent<GUITexture>().GetScreenRect().Contains(position))
    {
      createlevelsscroll.mee.setCreatedItems();
      Menu_Vallavex.CreatelvlUp();
      Menu_Vallavex.userlvlDown();
    }
    if (GameObject.Find("nextDownTabs").GetComponent<GUITexture>().HitTest(Input.mousePosition))
    {
      // Group2 takes the x position that the prevDownTabs branch gives back to Group1, and fades
      // in, while Group1 leaves to x -1.
      iTween.MoveTo(GameObject.Find("Group1").gameObject, iTween.Hash("x", -1f, "time", 0.8f, "delay", 0.05, "easetype", "easeInExpo"));
      iTween.MoveTo(GameObject.Find("Group2").gameObject, iTween.Hash("x", 0.1282493f, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo"));
      iTween.FadeTo(GameObject.Find("Group2").gameObject, iTween.Hash("alpha", 1, "time", 0.5f, "delay", 0.05, "easetype", "easeInExpo"));
    }
    if (GameObject.Find("prevDownTabs").GetComponent<GUITexture>().HitTest(Input.mousePosition))
    {
      iTween.MoveTo(GameObject.Find("Group2").gameObject, iTween.Hash("x", 1.19058f, "time", 0.8f, "delay", 0.05, "easetype", "easeInExpo"));
      iTween.MoveTo(GameObject.Find("Group1").gameObject, iTween.Hash("x", 0.1282493f, "time", 0.8f, "delay", 0.05, "easetype", "easeOutExpo"));
      iTween.FadeTo(GameObject.Find("Group2").gameObject, iTween.Hash("alpha", 0, "time", 0.5f, "delay", 0.1, "easetype", "easeInExpo"));
    }
    if (GameObject.Find("downTab1").GetComponent<GUITexture>().HitTest(Input.mousePosition) && !this._boolean)
    {
      print("creatNext Buttons");
    }
    // Set on every click that passes the active check, not just downTab1; each click schedules its
    // own reset, so the earliest one clears the flag two seconds after the first click.
    this._boolean = true;
    this.Invoke("_booleanFalse", 2f);
  }

  private void _booleanFalse()
  {
    this._boolean = false;
  }
}
