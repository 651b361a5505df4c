/*
 * Sets up the ridden bike when the scene loads: Awake stores the bike's starting position, then
 * uses ShowOnly to leave only the chosen bike, jacket, helmet and pants models active.
 */
using UnityEngine;

public class BikeUpgrade : MonoBehaviour
{
    public static BikeUpgrade Instance;
    /// <summary>
    /// Part numbers start at 1, so the default of 1 shows element 0 of each model array.
    /// </summary>
    public static int current_bike = 1, current_jacket = 1, current_helmet = 1, current_pant = 1;
    public GameObject Bike;
    public GameObject[] bikes, jackets, helmets, pants;
    public Vector3 StartPosition, FinalPosition;
    public float distance;

    void Awake()
    {
        Instance = this;
        StartPosition = Bike.transform.position;
        // The rider setup picked in the garage, numbered as the menu's bike numbers it.
        BikeUpgrade_Menu.ShowOnly(bikes, current_bike);
        BikeUpgrade_Menu.ShowOnly(jackets, current_jacket);
        BikeUpgrade_Menu.ShowOnly(helmets, current_helmet);
        BikeUpgrade_Menu.ShowOnly(pants, current_pant);
    }
}
