using UnityEngine;

public class AllMenuController_BikeMaster : MonoBehaviour
{
    public static int startwithPage;
}
