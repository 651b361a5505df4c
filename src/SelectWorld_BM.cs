using UnityEngine;

public class SelectWorld_BM : MonoBehaviour
{
    public static int selectedWorld = 1;
    public GameObject worldPage;
    public LevelSelection_BikeMaster levelSelectionRef;

    public void Open()
    {
        worldPage.SetActive(true);
    }

    // The world buttons: worlds 3 to 5 are the multiplayer ones. Level select opens with that world's locks.
    public void SelectWorld(int world)
    {
        selectedWorld = world;
        Menu_BikeMaster.IsMultiPlayer = world > 2;
        worldPage.SetActive(false);
        levelSelectionRef.levelButtonsCreatorRef.RefreshTiles();
        levelSelectionRef.Open();
    }
}
