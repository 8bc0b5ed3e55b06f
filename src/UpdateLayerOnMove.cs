/*
 * Puts the sprite on the sorting layer newLayer whenever the object is away from its world start
 * position. It restores the layer it had in Start once the object is back. Both are captured in
 * Start.
 */
using UnityEngine;

public class UpdateLayerOnMove : MonoBehaviour {
    public string newLayer;
    private Vector3 startPos;
    private SpriteRenderer sr;

    private string startLayer;
	// Use this for initialization
	void Start () {
        this.startPos = transform.position;
        this.sr = this.GetComponent<SpriteRenderer>();
        this.startLayer = sr.sortingLayerName;
	}
	
	// Update is called once per frame
	void Update () {
        if (transform.position != this.startPos) {
            // The layer is only written when it differs.
            if (sr.sortingLayerName != this.newLayer) {
                sr.sortingLayerName = this.newLayer;
            }
        }
        else {
            if (sr.sortingLayerName != this.startLayer) {
                sr.sortingLayerName = this.startLayer;
            }
        }
	}
}
