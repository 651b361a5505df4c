/*
 * Builds the level buttons once in Start, laying them in a row under the slider and wiring each
 * LevelSObject to the shared check transform, slider controller and this creator; RefreshTiles
 * then sets each button's lock from the stored unlock count of the selected world and can be
 * called again without rebuilding.
 */
using UnityEngine;

/// <summary>
/// Makes the 15 level buttons of the selected world under the slider; lvlButtons[n - 1] is button n.
/// </summary>
public class LevelButtonsCreator_BM : MonoBehaviour
{
    public static LevelButtonsCreator_BM mee;
    public GameObject buttonPrefab;
    public Transform slider, objToCheck;
    public float spacing;
    public SliderControllerNew sliderControlerRef;
    public Sprite[] _sprits;
    public LevelSObject[] lvlButtons;

    void Awake()
    {
        mee = this;
    }

    void Start()
    {
        lvlButtons = new LevelSObject[15];
        for (int i = 0; i < lvlButtons.Length; i++)
        {
            // Made at the slider's position, then parented; the local position set next replaces
            // that start position.
            GameObject btn = (GameObject)Instantiate(buttonPrefab, slider.position, Quaternion.identity);
            btn.name = (i + 1).ToString();
            btn.transform.parent = slider;
            // Button n sits at x = (n − 1) · spacing locally; with spacing 2, button 4 is at x 6.
            btn.transform.localPosition = new Vector3(i * spacing, 0, 0);

            LevelSObject lvl = btn.GetComponent<LevelSObject>();
            lvl.lvlNumber.text = btn.name;
            lvl.objToCheck = objToCheck;
            lvl.sliderControlerRef = sliderControlerRef;
            lvl.levelsBtnCreatorRef = this;
            lvlButtons[i] = lvl;
        }
        // RefreshTiles reads lvlButtons, so it can only run after this loop has filled it.
        RefreshTiles();
    }

    public void RefreshTiles()
    {
        // Any world but 2 reads world 1's count, including worlds 3 to 5.
        string key = SelectWorld_BM.selectedWorld == 2 ? PlayerPrefManager.levels_Wb_Unlocked : PlayerPrefManager.levels_Wa_Unlocked;
        int unlocked = PlayerPrefManager.getIntVal(key, 1);
        for (int i = 0; i < lvlButtons.Length; i++)
            lvlButtons[i].isLock = i + 1 > unlocked ? 1 : 0;
    }
}
