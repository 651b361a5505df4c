using UnityEngine;

/// <summary>
/// The bike shown on the menu; part number n is element n - 1 of that part's models.
/// </summary>
public class BikeUpgrade_Menu : MonoBehaviour
{
    public int current_bikeMenu = 1, current_jacketMenu = 1, current_helmetMenu = 1, current_pantMenu = 1;
    public GameObject[] bikes, jackets, helmets, pants;

    public void UpdateBike()
    {
        ShowOnly(bikes, current_bikeMenu);
        ShowOnly(jackets, current_jacketMenu);
        ShowOnly(helmets, current_helmetMenu);
        ShowOnly(pants, current_pantMenu);
    }

    public static void ShowOnly(GameObject[] models, int number)
    {
        for (int i = 0; i < models.Length; i++)
            models[i].SetActive(i == number - 1);
    }
}
