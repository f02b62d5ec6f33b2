using UnityEngine;

/// <summary>
/// Plays clips by name from Resources/Audio on sources of the kept App object.
/// </summary>
public class MgrAudio : MonoBehaviour {
    AudioSource _shot;

    /// <summary>
    /// Each call gets its own source (a stopped one-off source is reused), so callers can keep a
    /// looping source and Stop or Play it later.
    /// </summary>
    public AudioSource Play(string clip, bool loop = false, float volume = 1f, float pitch = 1f) {
        AudioSource source = null;
        foreach (AudioSource s in GetComponents<AudioSource>()) {
            if (s != _shot && !s.loop && !s.isPlaying) {
                source = s;
                break;
            }
        }
        if (source == null) {
            source = gameObject.AddComponent<AudioSource>();
        }
        source.clip = Resources.Load<AudioClip>("Audio/" + clip);
        source.loop = loop;
        source.volume = volume;
        source.pitch = pitch;
        source.Play();
        return source;
    }

    /// <summary>
    /// One shot on a shared source, over whatever already plays.
    /// </summary>
    public void MultPlay(string clip, float volume = 1f, float pitch = 1f) {
        if (_shot == null) {
            _shot = gameObject.AddComponent<AudioSource>();
        }
        _shot.pitch = pitch;
        _shot.PlayOneShot(Resources.Load<AudioClip>("Audio/" + clip), volume);
    }
}
