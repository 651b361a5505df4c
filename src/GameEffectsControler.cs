/*
 * Records the last awakened instance and holds an array of end particle effects.
 */
using UnityEngine;

public class GameEffectsControler : MonoBehaviour
{
    public static GameEffectsControler instance;
    public GameObject[] EndParticleEffects;

    void Awake()
    {
        instance = this;
    }
}
