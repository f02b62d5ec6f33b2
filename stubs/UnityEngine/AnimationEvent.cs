// Engine stand-in: UnityEngine.AnimationEvent, a message sent by name when a clip reaches its time.
namespace UnityEngine {
    public class AnimationEvent {
        public string functionName;
        public float time;
    }
}
