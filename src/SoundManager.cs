/*
 * Plays clips on three audio sources, each paired with its own clip array by index, after an
 * optional delay run as a coroutine on this component. Each play replaces the source's current
 * clip.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// source1 plays the music.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager obj;
    public AudioSource source1, source2, source3;
    public AudioClip[] clips1, clips2, clips3;

    void Awake()
    {
        obj = this;
    }

    public void PlaySource1Clip(int clip, float delay = 0)
    {
        // An index outside clips1 throws here, before any coroutine starts.
        StartCoroutine(Play(source1, clips1[clip], delay));
    }

    public void PlaySource2Clip(int clip, float delay)
    {
        StartCoroutine(Play(source2, clips2[clip], delay));
    }

    public void PlaySource3Clip(int clip, float delay, string label)
    {
        // label is not used.
        StartCoroutine(Play(source3, clips3[clip], delay));
    }

    public void StopBgM()
    {
        source1.Stop();
    }

    IEnumerator Play(AudioSource source, AudioClip clip, float delay)
    {
        // A delay of zero or less plays in the same frame; a delayed play is dropped if this
        // object is deactivated or destroyed first.
        if (delay > 0)
            yield return new WaitForSeconds(delay);
        source.clip = clip;
        source.Play();
    }
}
