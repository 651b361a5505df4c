using UnityEngine;

public class SelectWorld_BM : MonoBehaviour
{
    public static int selectedWorld = 1;
    public GameObject worldPage;

    public void Open()
    {
        worldPage.SetActive(true);
    }
}
