using UnityEngine;

/// <summary>
/// Moves its object by each NGUI drag delta times _DragScale; zero holds it still.
/// </summary>
public class DragObject : MonoBehaviour {
    public Vector2 _DragScale = Vector2.one;

    void OnDrag(Vector2 delta) {
        transform.position += new Vector3(delta.x * _DragScale.x, delta.y * _DragScale.y, 0);
    }
}
