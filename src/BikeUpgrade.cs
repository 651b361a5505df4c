using UnityEngine;

public class BikeUpgrade : MonoBehaviour
{
    public static BikeUpgrade Instance;
    public static int current_bike = 1, current_jacket = 1, current_helmet = 1, current_pant = 1;
    public GameObject Bike;
    public Vector3 StartPosition, FinalPosition;
    public float distance;

    void Awake()
    {
        Instance = this;
        StartPosition = Bike.transform.position;
    }
}
