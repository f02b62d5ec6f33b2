// Engine stand-in: UnityEngine.Behaviour, a component that can be enabled and disabled.
namespace UnityEngine {
    /// <summary>
    /// A component with an enabled flag; scripts get OnEnable/OnDisable when it changes.
    /// </summary>
    public class Behaviour : Component {
        [SerializeField] bool m_Enabled = true;
        internal bool onEnableCalled;

        public bool enabled {
            get { return m_Enabled; }
            set {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (awoken) Host.WakeComponent(this);
                if (!value) Host.Disable(this);
            }
        }
    }
}
