/*
 * Plays the AudioSource on activate. On deactivate it plays the source again when
 * alwaysStartPlaying is set, and stops it otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))] 
public class ReceiverPlayAudio : ReceiverObject {

    AudioSource src;

    [SerializeField]  bool alwaysStartPlaying = true;

    public override void activate(GameObject go)
    {
        base.activate(go);
        // The source is fetched on each call, so src is null until the first call.
        src = GetComponent<AudioSource>();
        src.Play();
    }

    public override void deactivate(GameObject go)
    {
        base.deactivate(go);

        src = GetComponent<AudioSource>();

        if (alwaysStartPlaying)
            src.Play();
        else
            src.Stop();
    }
}
