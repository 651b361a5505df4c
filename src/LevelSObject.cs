/*
 * Level-select button. Start reads its level number from lvlNumber's text to pick its sprite and
 * show saved stars, then enables focus checks after 0.5 s. From then on, each LateUpdate scales it
 * to 1.5 and writes its number to LevelSelection_BikeMaster.SelectedLevel while it is near
 * objToCheck, or scales it back to 1 otherwise. It is tinted to 30% alpha while isLock is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSObject: MonoBehaviour
{
    public Transform objToCheck,selected;
    public TextMesh lvlNumber;
    public SpriteRenderer skin;
    public SliderControllerNew sliderControlerRef;
    public LevelButtonsCreator_BM levelsBtnCreatorRef;
    public int isLock;
    public GameObject star1,star2,star3;

    Vector3 orgPos;
    bool canCheck;
    Color unlockedColor, lockedColor;
    void Start()
    {
        
        orgPos = transform.localPosition;
        Invoke("ActiveChecking", 0.5f);
        UpdateSprite();
        unlockedColor = skin.color;
        unlockedColor.a = 1;
        lockedColor = skin.color;
        lockedColor.a = 0.3f;
       
        star1.gameObject.SetActive(false);
        star2.gameObject.SetActive(false);
        star3.gameObject.SetActive(false);

        displayStars(int.Parse(lvlNumber.text));

      
    }

    public void displayStars(int LvlNum)
    {
        // An unset key reads 0, so no branch matches and the stars stay hidden as Start left them;
        // values above 3 still show three.
        if (PlayerPrefs.GetInt(StoreManager.KeysAccheivedInLevel[LvlNum]) >= 3)
        {
            star1.gameObject.SetActive(true);
            star2.gameObject.SetActive(true);
            star3.gameObject.SetActive(true);
        }
        if (PlayerPrefs.GetInt(StoreManager.KeysAccheivedInLevel[LvlNum]) == 2)
        {
            star1.gameObject.SetActive(true);
            star2.gameObject.SetActive(true);
            star3.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(StoreManager.KeysAccheivedInLevel[LvlNum]) == 1)
        {
            star1.gameObject.SetActive(true);
            star2.gameObject.SetActive(false);
            star3.gameObject.SetActive(false);
        }
    }

    public void UpdateSprite()
    {
        skin.sprite = levelsBtnCreatorRef._sprits[int.Parse(lvlNumber.text)-1];
        //use number in index to get sprite from levelsButtonCreator.sprites
    }

    void ActiveChecking()
    {
        canCheck = true;
    }

    void LateUpdate()
    {
        if (!canCheck)
            return;

        // Distance is rounded before comparing: 3.4 counts as 3 and selects this level, while 3.6
        // counts as 4 and does not. When several buttons qualify, the last one updated sets
        // SelectedLevel.
        if (checkFocusedBtn() < 4)
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("Scale", Vector3.one * 1.5f, "time", 0.5));
            LevelSelection_BikeMaster.SelectedLevel = int.Parse(lvlNumber.text);
        }
        else
        {
            iTween.ScaleTo(this.gameObject, iTween.Hash("Scale", Vector3.one, "time", 0.5));
        }

        if (isLock == 1)
            skin.color = lockedColor;
        else
            skin.color = unlockedColor;
    }

    int checkFocusedBtn()
    {
        return Mathf.RoundToInt(Vector3.Distance(this.transform.position, objToCheck.position));
    }
}
