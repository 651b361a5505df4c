/*
 * Shows the share page by activating it; nothing here hides it.
 */
using UnityEngine;

public class Share_BM : MonoBehaviour
{
    public GameObject sharePage;

    public void Open()
    {
        sharePage.SetActive(true);
    }
}
