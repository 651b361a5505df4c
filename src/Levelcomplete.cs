/*
 * Runs the level-complete screen of the level editor. Start enables its child GUI textures and,
 * once per visit, rescales them and two popups. It loads the button textures, works out a time
 * bonus from Leveltarget.roundedRestSeconds and Menu.lvldistance, totals the score, and adds half
 * of that total to the cash stored in PlayerPrefs. Update passes each left-click position to
 * clickcontrol, which tests named GUITextures by screen rect. The static setupCount gates the
 * one-time rescale and is set back to 0 by Home, Createnew and Replay. Next and Replay hand
 * control back to the editor camera and destroy this component.
 */
using UnityEngine;
using System;
public class Levelcomplete : MonoBehaviour
{
    bool nowclick;
    float w, h;
    Texture2D Quit, Publish, NewlevelscoreGui, Editlevel;
   
    /// <summary>
    /// Static, so the count outlives this component and the screen being reopened. While it is
    /// nonzero, Start skips the rescale block and leaves the already scaled insets as they are.
    /// Home, Createnew and Replay set it back to 0; Next does not.
    /// </summary>
    static  int setupCount = 0;

    static int Publishcount = 0;
    /// <summary>
    /// Static per-component minimum of the remaining time across visits. Start sets them from the
    /// current time only when setupCount is 0, and afterwards keeps whichever is smaller. Minutes
    /// and seconds are compared on their own, so 1:30 followed by 1:10 gives 1 and 10.
    /// </summary>
    static float Finalminutes = 0;
    static float Finalseconds = 0;
    /// <summary>
    /// Set only inside the setup block, so they stay 0 on a Start that skips it.
    /// </summary>
    float Minutes;
    float Seconds;
    bool publishit;
    GameObject publishBtn, pclosingBtn;
    bool TermsAccepted = true;
    Font Textfont;
    float timebonus;
    int cashtoassign;
    static  GameObject publishpopup =null;
    static GUIText publishtext;
    GameObject Confirmationpopup;
    GameObject succespopup;
    GameObject Confirmpopup;
    GameObject destination;
    bool hidebutton=false;
    
    bool savedtoServer;
    
    void Start()
    {
        Time.timeScale = 1;
        publishit = false;
        hidebutton = false;
        TermsAccepted = true;
        Publishcount = 0;
        publishpopup = GameObject.Find("publishsuccses");
       
        Textfont = Resources.Load("calibrib") as Font;
        Confirmationpopup = GameObject.Find("conformationPage"); 
        succespopup = GameObject.Find("spublish");
        Confirmpopup = GameObject.Find("Confirmpopup");
        foreach (Transform child in transform)
        {
            // Every child must carry a GUITexture, otherwise GetComponent returns null and the
            // access throws. The same holds for each loop below.
            child.GetComponent<GUITexture>().enabled = true;
        }
        // Runs only while setupCount is 0, so the pixel insets are rescaled once and not shrunk
        // again on each Start.
        if (setupCount == 0)
        {
            setupCount++;
            foreach (Transform child in transform)
            {
                // buttoncalculations takes this child's current inset size against a 1280x720
                // reference. It must run before the new Rect is built, because the Rect reads
                // Guitexscale.ydashval and zval, which are divided into Screen.width to give the
                // new width and height. The inset is also moved to origin 0,0.
                Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
                child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);

            }
            foreach (Transform child in Confirmpopup.transform)
            {
                Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
                child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
                // Confirmpopup children are scaled and then hidden. Confirmationpopup children
                // below are scaled but keep whatever enabled state they had.
                child.GetComponent<GUITexture>().enabled = false;
            }
            foreach (Transform child in Confirmationpopup.transform)
            {
                Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width, child.GetComponent<GUITexture>().pixelInset.height, 1280, 720);
                child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width / Guitexscale.ydashval, Screen.width / Guitexscale.zval);
            }
            // Splits roundedRestSeconds into minutes and seconds with /60 and %60. Abs makes both
            // non-negative.
            Minutes = Mathf.Abs(Leveltarget.roundedRestSeconds / 60);
            Seconds = Mathf.Abs(Leveltarget.roundedRestSeconds % 60);

            Finalminutes = Minutes;
            Finalseconds = Seconds;
        }
        publishtext = GameObject.Find("lvlcode").GetComponent<GUIText>();
        // Sizes scale with screen width using integer division. At 1280 pixels wide this gives
        // 1280/45 = 28, and 1280/35 = 36 for the score labels below.
        publishtext.fontSize = Screen.width / 45;
     
        
        Quit = Resources.Load("Publish/Quit") as Texture2D;
        Publish = Resources.Load("Publish/Publish") as Texture2D;
        NewlevelscoreGui = Resources.Load("Publish/NewlevelscoreGui") as Texture2D;
        Editlevel = Resources.Load("Publish/Editlevel") as Texture2D;

        GameObject.Find("Fb").GetComponent<GUITexture>().texture = Publish;
        GameObject.Find("LevelscoreGui").GetComponent<GUITexture>().texture = NewlevelscoreGui;
        GameObject.Find("Next").GetComponent<GUITexture>().texture = Editlevel;
        

        w = Screen.width; h = Screen.height;
        Time.timeScale = 1;
        nowclick = false;

        GameObject.Find("Scorelevel").GetComponent<GUIText>().fontSize = Screen.width / 35;
        GameObject.Find("Totallevelscore").GetComponent<GUIText>().fontSize = Screen.width / 35;
        GameObject.Find("Timebonus").GetComponent<GUIText>().fontSize = Screen.width / 35;
        GameObject.Find("Flipsscore").GetComponent<GUIText>().fontSize = Screen.width / 35;
        GameObject.Find("Cash").GetComponent<GUIText>().fontSize = Screen.width / 35;
        
        // Keeps the smaller of the stored and current value for each part. The if branches assign
        // the value to itself, so only the else branches change anything.
        if (Finalminutes < Mathf.Abs(Leveltarget.roundedRestSeconds / 60))
        {
            Finalminutes = (Finalminutes);
        }
        else
        {
            Finalminutes = (Mathf.Abs(Leveltarget.roundedRestSeconds / 60));
        }
        if (Finalseconds < Mathf.Abs(Leveltarget.roundedRestSeconds % 60))
        {
            Finalseconds = Finalseconds;
        }
        else
        {
            Finalseconds = Mathf.Abs(Leveltarget.roundedRestSeconds % 60);
        }

        // Minutes and seconds are checked separately, and both must be under the limit to earn
        // 3000; anything else earns 1000. For distance 1, 0:35 gives 3000 and 0:45 gives 1000. For
        // distance 2, 1:55 gives 1000 because 55 is not under 50. Any other lvldistance leaves the
        // Timebonus label text unchanged and timebonus at 0.
        switch (Menu.lvldistance)
        {
            case 1:
                if (Math.Abs(Leveltarget.roundedRestSeconds / 60) < 1 && Math.Abs(Leveltarget.roundedRestSeconds % 60) < 40)
                {
                    GameObject.Find("Timebonus").GetComponent<GUIText>().text = 3000.ToString();
                    timebonus = 3000;
                }
                else
                {
                    GameObject.Find("Timebonus").GetComponent<GUIText>().text = 1000.ToString();
                    timebonus=1000;
                }
                break;
            case 2:
                if (Math.Abs(Leveltarget.roundedRestSeconds / 60) < 2 && Math.Abs(Leveltarget.roundedRestSeconds % 60) < 50)
                {
                    GameObject.Find("Timebonus").GetComponent<GUIText>().text = 3000.ToString();
                    timebonus=3000;
                }
                else
                {
                    GameObject.Find("Timebonus").GetComponent<GUIText>().text = 1000.ToString();
                    timebonus = 1000;
                }
                break;
            case 3:
                if (Math.Abs(Leveltarget.roundedRestSeconds / 60) < 4 && Math.Abs(Leveltarget.roundedRestSeconds % 60) < 54)
                {
                    GameObject.Find("Timebonus").GetComponent<GUIText>().text = 3000.ToString();
                    timebonus = 3000;
                }
                else
                {
                    GameObject.Find("Timebonus").GetComponent<GUIText>().text = 1000.ToString();
                    timebonus = 1000;
                }
                break;
       }

        // The total is 1000 plus score times 10 plus the bonus parsed back from the Timebonus
        // label, not from the timebonus field, so the label must hold an integer. With a score of
        // 25 and a bonus of 3000 the total is 1000 + 250 + 3000 = 4250.
        GameObject.Find("Totallevelscore").GetComponent<GUIText>().text = (1000+(Motorcycle_Controller.score * 10)+int.Parse(GameObject.Find("Timebonus").GetComponent<GUIText>().text)).ToString();
        
        // Adds half the total, rounded down by integer division, to the saved cash: 4250 adds
        // 2125. This runs on every Start, so each time the screen is entered the reward is added
        // again.
        cashtoassign = PlayerPrefs.GetInt(gameEnum.Earnedcash) + (int.Parse(GameObject.Find("Totallevelscore").GetComponent<GUIText>().text) /2);

        PlayerPrefs.SetInt(gameEnum.Earnedcash, cashtoassign);
        GameObject.Find("Cash").GetComponent<GUIText>().text = (PlayerPrefs.GetInt(gameEnum.Earnedcash)).ToString();
        print("scr" + (Screen.height / 5));

      
        triggercheck.savepos = Vector3.zero;
        Leveltarget.isreset = true;
        Invoke("adddelay", 3f);
    }
    
    void adddelay()
    {
        
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            clickcontrol(Input.mousePosition);

        }
    }
    /// <summary>
    /// pos is in screen pixels, the same space GetScreenRect uses. Each button is a separate if,
    /// and every named object must exist or Find returns null and the access throws.
    /// </summary>
    void clickcontrol(Vector2 pos)
    {
        if (GameObject.Find("Terms").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            Application.OpenURL("http://racing-game.example/terms.html");
        }
      
        if (GameObject.Find("Next").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            // Slides the publish popup and its text to viewport y -0.5, below the screen, over 0.5
            // s before returning to editing.
            iTween.MoveTo(publishpopup.gameObject, iTween.Hash("y", -.5, "time", .5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(publishtext.gameObject, iTween.Hash("y", -.5, "time", .5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            Leveleditretry();
            hidebutton = false;
            BodyTriggerCs.Islevelcompleted = false;
        }
        
        if (GameObject.Find("Home").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
                // LoadLevel finishes at the end of the frame, so the flag resets after it still
                // run. Resetting setupCount makes the next level-complete Start rescale again.
                Application.LoadLevel("Menu");
                hidebutton = false;
                BodyTriggerCs.Islevelcompleted = false;
                BodyTriggerCs.EditorlevelComplete = false;
            setupCount = 0;
        }
        if (GameObject.Find("Share").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
        }
      
        if (GameObject.Find("Createnew").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            Application.LoadLevel("Menu");
            Menu.Iscreatenew = true;
            Menu.islevelcomplete = false;
            setupCount = 0;
        }
        if (GameObject.Find("Replay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            // Same slide-out as Next, but it leads into a test-mode replay instead of edit mode,
            // and it also resets setupCount.
            iTween.MoveTo(publishpopup.gameObject, iTween.Hash("y", -.5, "time", .5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            iTween.MoveTo(publishtext.gameObject, iTween.Hash("y", -.5, "time", .5f, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
            Leveleditreplay();
            hidebutton = false;
            BodyTriggerCs.Islevelcompleted = false;
            setupCount = 0;
        }
        if (GameObject.Find("Selectbutton").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
        {
            // The toggle state is read from the current texture name. "Select" switches to the
            // deselected texture, clears TermsAccepted and fades Fb to alpha 0.2. Any other name
            // selects, sets TermsAccepted, resets Publishcount and fades Fb to 0.5.
            if (GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture.name == "Select")
            {
                GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture = Resources.Load("Leveleditortexture/Deselect") as Texture2D;
                TermsAccepted = false;
                iTween.FadeTo(GameObject.Find("Fb"), iTween.Hash("alpha", .2, "time", .25, "delay", .3, "easetype", iTween.EaseType.easeOutExpo));
            }
            else
            {
                GameObject.Find("Selectbutton").GetComponent<GUITexture>().texture = Resources.Load("Leveleditortexture/Select") as Texture2D;
                Publishcount = 0;
                TermsAccepted = true;
                iTween.FadeTo(GameObject.Find("Fb"), iTween.Hash("alpha", .5, "time", .25, "delay", .3, "easetype", iTween.EaseType.easeInExpo));
            }
        }
    }


    /// <summary>
    /// Goes from the complete screen back to the editor. It leaves test mode, re-enables the main
    /// camera and gives it a camera controller, turns off the complete camera and its Loopmove,
    /// parks the complete setup at x = -1000, calls EditMode, shows the play-area controls and
    /// hides this screen's own children.
    /// </summary>
    void Leveleditretry()
    {
        BodyTriggerCs.EditorlevelComplete = false;
        MainView.nowinTestMode = false;
        GameObject.Find("Camera").GetComponent<Camera>().enabled = true;
        GameObject.Find("Camera").AddComponent(typeof(RTCameraController));
        GameObject.Find("Completecamera").GetComponent<Camera>().enabled = false;
        GameObject.Find("Levelcompletesetup").transform.position = new Vector3(-1000f, 0f, 0f);
        GameObject.Find("Levelcompleteobj").transform.position = new Vector3(-1.5f, 0f, 0f);
        GameObject.Find("Completecamera").GetComponent<Loopmove>().enabled = false;
        // Destroy takes effect at the end of the frame, so the rest of this method still runs with
        // this component and its transform in place.
        Destroy(GameObject.Find("Levelcompleteobj").GetComponent<Levelcomplete>());
        GameObject.Find("Camera").GetComponent<MainView>().EditMode();
        foreach (Transform child in GameObject.Find("Playarecontrols").transform)
        {
            child.GetComponent<GUITexture>().enabled = true;
        }
        foreach (Transform child in transform)
        {
            child.GetComponent<GUITexture>().enabled = false;
        }
    }
    /// <summary>
    /// Same hand-back as Leveleditretry, but it sets test mode to true. It does not call EditMode
    /// or hide this screen's children.
    /// </summary>
    void Leveleditreplay()
    {
        BodyTriggerCs.EditorlevelComplete = false;
        MainView.nowinTestMode = true;
        GameObject.Find("Camera").GetComponent<Camera>().enabled = true;
        GameObject.Find("Camera").AddComponent(typeof(RTCameraController));
        GameObject.Find("Completecamera").GetComponent<Camera>().enabled = false;
        GameObject.Find("Levelcompletesetup").transform.position = new Vector3(-1000f, 0f, 0f);
        GameObject.Find("Levelcompleteobj").transform.position = new Vector3(-1.5f, 0f, 0f);
        GameObject.Find("Completecamera").GetComponent<Loopmove>().enabled = false;
        Destroy(GameObject.Find("Levelcompleteobj").GetComponent<Levelcomplete>());


        foreach (Transform child in GameObject.Find("Playarecontrols").transform)
        {
            child.GetComponent<GUITexture>().enabled = true;
        }
    }
}
