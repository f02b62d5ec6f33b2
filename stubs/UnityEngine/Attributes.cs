// Engine stand-in: the inspector attributes the game uses; SerializeField marks fields Instantiate copies.
using System;

namespace UnityEngine {
    /// <summary>Hides a field in the inspector (no effect here).</summary>
    public sealed class HideInInspector : Attribute { }

    /// <summary>Serializes a private field, so Instantiate copies it.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>Limits a number field in the inspector (no effect here).</summary>
    public sealed class RangeAttribute : Attribute {
        public RangeAttribute(float min, float max) { }
    }
}
