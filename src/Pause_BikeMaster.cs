/*
 * Shows the pause object and freezes time by setting Time.timeScale to 0; nothing here restores
 * it.
 */
using UnityEngine;

public class Pause_BikeMaster : MonoBehaviour
{
    public void Open()
    {
        gameObject.SetActive(true);
        Time.timeScale = 0;
    }
}
