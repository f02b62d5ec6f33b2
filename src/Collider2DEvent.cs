using System;
using UnityEngine;

/// <summary>
/// Relays an object's 2D physics messages to handlers as (object, other).
/// </summary>
public class Collider2DEvent : MonoBehaviour {
    public event Action<GameObject, Collider2D> Event_TriggerEnter2D;
    public event Action<GameObject, Collision2D> Event_ColliderEnter2D;
    public event Action<GameObject, Collision2D> Event_ColliderExit2D;

    /// <summary>
    /// Returns the relay on go, adding it the first time.
    /// </summary>
    public static Collider2DEvent Get(GameObject go) {
        Collider2DEvent relay = go.GetComponent<Collider2DEvent>();
        if (relay == null) relay = go.AddComponent<Collider2DEvent>();
        return relay;
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (Event_TriggerEnter2D != null)
            Event_TriggerEnter2D(gameObject, other);
    }

    void OnCollisionEnter2D(Collision2D other) {
        if (Event_ColliderEnter2D != null)
            Event_ColliderEnter2D(gameObject, other);
    }

    void OnCollisionExit2D(Collision2D other) {
        if (Event_ColliderExit2D != null)
            Event_ColliderExit2D(gameObject, other);
    }
}
