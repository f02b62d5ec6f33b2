// Engine stand-in: UnityEngine.AudioSource, prints "[sound] <clip>" for each sound it starts.
using System;

namespace UnityEngine {
    /// <summary>
    /// Plays nothing but prints each sound it starts through Host.Print. A looping source plays
    /// until Stop, another for its clip's length.
    /// </summary>
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        [NonSerialized] bool playing;
        [NonSerialized] float startedAt;

        public bool isPlaying { get { return playing && (loop || Time.time < startedAt + clip.length); } }

        public void Play() {
            if (clip == null || !enabled || !gameObject.IsLive) return;
            playing = true;
            startedAt = Time.time;
            Host.Print?.Invoke("[sound] " + clip.name);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale) {
            if (clip != null && enabled && gameObject.IsLive) Host.Print?.Invoke("[sound] " + clip.name);
        }

        public void Stop() { playing = false; }
    }
}
