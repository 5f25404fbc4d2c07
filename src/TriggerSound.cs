/*
 * Plays the AudioSource whenever any collider enters this trigger, restarting it if it is already
 * playing.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class TriggerSound : MonoBehaviour {

    AudioSource src;

    void OnTriggerEnter2D(Collider2D collider)
    {
        src = GetComponent<AudioSource>();
        src.Play();
    }
}
