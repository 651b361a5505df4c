/*
 * Shows one tutorial step at a time: Awake turns help mode on and resets the count, and Nexthelp
 * shows only the step at index Helpcount, hiding all if it is out of range; Nexthelp does not
 * advance Helpcount itself.
 */
using UnityEngine;

public class Tutorialhelp : MonoBehaviour
{
    public static Tutorialhelp Obj;
    public static bool HelpMode;
    public static int Helpcount;
    public GameObject[] steps;

    void Awake()
    {
        Obj = this;
        HelpMode = true;
        Helpcount = 0;
    }

    public void Nexthelp()
    {
        for (int i = 0; i < steps.Length; i++)
            steps[i].SetActive(i == Helpcount);
    }
}
