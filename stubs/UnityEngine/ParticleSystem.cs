// Engine stand-in: UnityEngine.ParticleSystem, play/stop state and the Unity 4 settings, no particles.
using System;

namespace UnityEngine {
    /// <summary>
    /// Emits nothing; keeps whether it plays. A system set to playOnAwake plays when its object
    /// becomes active; one that does not loop stops after 5 s.
    /// </summary>
    public class ParticleSystem : Component {
        public bool loop = true;
        public bool playOnAwake = true;
        public float emissionRate = 10f;
        public float startLifetime = 5f;
        public float gravityModifier;
        public Color startColor = Color.white;
        [NonSerialized] bool playing;
        [NonSerialized] float startedAt;

        public bool isPlaying { get { return playing && (loop || Time.time < startedAt + 5f); } }
        public bool isStopped { get { return !isPlaying; } }

        public void Play(bool withChildren = true) {
            foreach (ParticleSystem ps in Systems(withChildren)) {
                ps.playing = true;
                ps.startedAt = Time.time;
            }
        }

        public void Stop(bool withChildren = true) {
            foreach (ParticleSystem ps in Systems(withChildren)) ps.playing = false;
        }

        ParticleSystem[] Systems(bool withChildren) {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }
    }
}
