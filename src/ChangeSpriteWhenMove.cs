/*
 * Shows the stage2 sprite whenever the object has left the local position it had in Awake, and
 * puts the original sprite back when it returns there. On touching a collider named "Bag" it sets
 * the sibling Drag's onGoal, restores the original sprite and reparents itself to the bag. It then
 * plays a sound, removes Drag and animates a lift above the bag followed by a drop onto it. From
 * then on isDone stops both Update and further trigger handling, so the sprite stays fixed.
 */
using UnityEngine;

public class ChangeSpriteWhenMove : MonoBehaviour {
    public Sprite stage2;
    public AudioClip soundPlay;
	// Use this for initialization
    private Vector3 startPoint;
    public bool scaleOnTarget;

    private Sprite current;
    private SpriteRenderer sr;

    private Drag drag;

    private bool isDone;

    void Awake() {
        this.sr = this.GetComponent<SpriteRenderer>();
        drag = this.GetComponent<Drag>();
        startPoint = transform.localPosition;
        // The sprite assigned in the scene is kept here so Update and the bag hit can restore it.
        current = sr.sprite;
    }

    
	void Start () {
       
	}
	
	// Update is called once per frame
	void Update () {
        if (isDone) {
            return;
        }
        if (transform.localPosition != startPoint) {
            if (sr.sprite != stage2) {
                sr.sprite = stage2;
            }
        }
        else
        {
            if (sr.sprite != current) {
                sr.sprite = current;
            }
        }
	}

    void OnTriggerEnter2D(Collider2D other) {
        if (isDone) {
            return;
        }

        if (other.name.Equals("Bag")) {
            drag.onGoal = true;
            sr.sprite = current;

            Vector3 pos = other.collider2D.bounds.center;
            float size = other.collider2D.bounds.size.x;
            // The landing x is shifted by up to a quarter of the bag's width either way, e.g. a
            // bag 4 units wide gives an offset from -1 to 1, inside its middle half.
            pos.x += Random.Range(-size / 4, size / 4);
            
            iTween.RotateTo(this.gameObject, new Vector3(0,0,Random.Range(1000,2000)), 2);
            iTween.MoveTo(this.gameObject, iTween.Hash("position", other.transform.position + Vector3.up * 2, "time", 1));
            
            // The one-second delay makes this drop start when the lift above the bag ends; the
            // two-second spin runs across both moves.
            iTween.MoveTo(this.gameObject, iTween.Hash("position", pos, "time", 1, "delay", 1));

            if (scaleOnTarget) {
                iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(0.8f, 0.8f, 1f), 
                                                        "time", 1, "delay", 1));
            }
            
            // Parenting to the bag makes the item follow it and count among its children.
            this.gameObject.transform.parent = other.transform;
            AudioSource.PlayClipAtPoint(soundPlay, Vector3.zero);
            Destroy(drag);
            isDone = true;

        }
    }

    public bool checkDone() {
        return isDone;
    }

    void PlaySound() {
    }
}
