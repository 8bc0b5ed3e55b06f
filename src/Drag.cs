using UnityEngine;

/// <summary>
/// Moves the item with the pointer, keeping the offset where it was grabbed; let go anywhere but on
/// its goal, it goes back home.
/// </summary>
public class Drag : MonoBehaviour {
    public bool onGoal;

    private Vector3 startPos;
    private Vector3 offset;

    void Start() {
        startPos = transform.localPosition;
    }

    public void UpdateStartPos(Vector3 pos) {
        startPos = pos;
    }

    void OnMouseDown() {
        offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    void OnMouseDrag() {
        transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
    }

    void OnMouseUp() {
        if (!onGoal) {
            transform.localPosition = startPos;
        }
    }
}
