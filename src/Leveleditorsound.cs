/*
 * Plays clips from Sounds by index on the attached AudioSource. Checksound plays a clip once and
 * calls Stopsound half a second later to stop the source. Checksoundloop sets the clip and loops
 * it.
 */
using UnityEngine;

public class Leveleditorsound : MonoBehaviour {

    public AudioClip[] Sounds;
	void Start () {
	}
	void Checksound(int Number)
    {
        // Number must be a valid index into Sounds. If the source is already playing, no one-shot
        // starts, but the source is still stopped 0.5 s later.
        GetComponent<AudioSource>().clip = Sounds[Number];
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().PlayOneShot(Sounds[Number]);
        }
        GetComponent<AudioSource>().loop = false;
        Invoke("Stopsound", .5f);
    }
    void Checksoundloop(int Number)
    {
        GetComponent<AudioSource>().clip = Sounds[Number];
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }
        GetComponent<AudioSource>().loop = true;
    }
    void Stopsound()
    {
        GetComponent<AudioSource>().Stop();
    }

}
