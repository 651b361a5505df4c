/*
 * Opens by activating its own object and shows a given code in its text field.
 */
using UnityEngine;
using UnityEngine.UI;

public class publishPop_BM : MonoBehaviour
{
    public Text codeText;

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void ShowPublishedCode(string code)
    {
        codeText.text = code;
    }
}
