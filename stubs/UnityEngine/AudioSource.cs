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
            if (!Sound(clip)) return;
            playing = true;
            startedAt = Time.time;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale) { Sound(clip); }

        /// <summary>Prints the sound when the source may play; false when it may not.</summary>
        bool Sound(AudioClip c) {
            if (c == null || !enabled || !gameObject.IsLive) return false;
            Host.Print?.Invoke("[sound] " + c.name);
            return true;
        }

        public void Stop() { playing = false; }
    }
}
