/*
 * Shows the rate page and sets its message text; the two calls are independent.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUs_BM : MonoBehaviour
{
    public GameObject ratePage;
    public Text messageText;

    public void Open()
    {
        ratePage.SetActive(true);
    }

    public void AssignText(string text)
    {
        messageText.text = text;
    }
}
