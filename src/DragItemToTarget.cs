/*
 * Places a dragged item on one chosen target collider. On entering that trigger it marks Drag as
 * on goal and computes a landing point. It tweens the item there, with an optional lift-and-spin
 * first, reparents it to the target, schedules a sound and removes Drag. When the last move
 * completes, iTween calls OnTargetAction, which can apply the final scale at once or destroy the
 * item. isDone keeps all of this to the first hit.
 */
using UnityEngine;

public class DragItemToTarget : MonoBehaviour {
    /// <summary>
    /// Only this exact collider starts the placement; other triggers are ignored.
    /// </summary>
    public Collider2D target;
    public AudioClip soundPlay;
    public float DelayTimeSoundPlay;
    public bool scaleOnTarget;

    private Vector3 startPoint;
    private Vector3 onTargetPos;
    public Vector3 onTargetScale = Vector3.one;
    public bool useMoveEffect = true;
    public bool useScaleEffect = true;
    public bool useRange = true;
    public bool useRangeByTargetSize = true;
    public Vector3 onTargetRangeByManual = Vector3.zero;
    /// <summary>
    /// Fractions of the target's bounds size: the default 0.25 on x gives a random spread of a
    /// quarter of the target width to each side, and no spread on y or z.
    /// </summary>
    public Vector3 onTargetRangeByTargetSize = new Vector3(0.25f, 0f, 0f);

    public bool useOffset = true;
    public bool useOffsetByTargetSize = true;
    public Vector3 onTargetOffsetByManual = Vector3.zero;
    public Vector3 onTargetOffsetByTargetSize = Vector3.zero;

    public bool DestroyOnDone;

    public bool useEndMovoNewPos;
    public Transform EndMoveNewPos;
    private Drag drag;
    private bool isDone;
    // Use this for initialization
    void Start() {
        this.drag = this.GetComponent<Drag>();
        startPoint = transform.localPosition;
        
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (!this.enabled) {
            return;
        }

        if (this.isDone) {
            return;
        }

        if (other.Equals(target)) {
            drag.onGoal = true;


            // The landing point is built around the centre of the target collider's bounds, not
            // around its transform.
            Vector3 pos = other.collider2D.bounds.center;
            float size = other.collider2D.bounds.size.x;
            float sizeY = other.collider2D.bounds.size.y;
            float sizeZ = other.collider2D.bounds.size.z;

            Vector3 tempRange = Vector3.zero;

            if (this.useRange) {
                if (this.useRangeByTargetSize) {
                    // Example: target 4 wide with fraction 0.25 gives x in -1..1; a zero fraction
                    // gives Random.Range(0, 0), so that axis stays 0.
                    tempRange.x = Random.Range(-size * this.onTargetRangeByTargetSize.x, size * this.onTargetRangeByTargetSize.x);
                    tempRange.y = Random.Range(-sizeY * this.onTargetRangeByTargetSize.y, sizeY * this.onTargetRangeByTargetSize.y);
                    tempRange.z = Random.Range(-sizeZ * this.onTargetRangeByTargetSize.z, sizeZ * this.onTargetRangeByTargetSize.z);
                }
                else {
                    tempRange.x = Random.Range(-this.onTargetRangeByManual.x, this.onTargetRangeByManual.x);
                    tempRange.y = Random.Range(-this.onTargetRangeByManual.y, this.onTargetRangeByManual.y);
                    tempRange.z = Random.Range(-this.onTargetRangeByManual.z, this.onTargetRangeByManual.z);
                }
            }

            Vector3 tempOffset = Vector3.zero;

            if (this.useOffset) {
                if (this.useOffsetByTargetSize) {
                    // The offset is a fixed shift, scaled by the target size but with no
                    // randomness, added on top of the spread.
                    tempOffset.x = size * this.onTargetOffsetByTargetSize.x;
                    tempOffset.y = sizeY * this.onTargetOffsetByTargetSize.y; 
                    tempOffset.z = sizeZ * this.onTargetOffsetByTargetSize.z;
                }
                else {
                    tempOffset.x = this.onTargetOffsetByManual.x;
                    tempOffset.y = this.onTargetOffsetByManual.y;
                    tempOffset.z = this.onTargetOffsetByManual.z;
                }
            }

           
            
            if (!this.useEndMovoNewPos) {
                onTargetPos = pos + tempRange + tempOffset;
            }
            else {
                // With EndMoveNewPos in use, both the spread and the offset are ignored.
                onTargetPos = this.EndMoveNewPos.position;
            }
            
            

            
            if (this.useMoveEffect) {
                iTween.RotateTo(this.gameObject, new Vector3(0, 0, Random.Range(1080, 1110)), 2);
                iTween.MoveTo(this.gameObject, iTween.Hash("position", other.transform.position + Vector3.up * 2, "time", 1));
                // The one-second delay chains this move after the lift. Its oncomplete fires
                // OnTargetAction on this object.
                iTween.MoveTo(this.gameObject, iTween.Hash("position", onTargetPos, "time", 1, "delay", 1, "oncomplete", "OnTargetAction"));
            }
            else {
                iTween.MoveTo(this.gameObject, iTween.Hash("position", onTargetPos, "time", 1, "oncomplete", "OnTargetAction"));
            }

            // The one-second delay lines the scale up with the delayed final move.
            if (scaleOnTarget && this.useScaleEffect) {
                iTween.ScaleTo(this.gameObject, iTween.Hash("scale", this.onTargetScale, 
                                                        "time", 1, "delay", 1));
            }
            

            this.gameObject.transform.parent = other.transform;

            if (this.soundPlay != null) {
                Invoke("PlaySound", this.DelayTimeSoundPlay);
            }
            
            // Removing Drag ends user control. isDone then makes any further trigger return at
            // once.
            Destroy(drag);
            this.isDone = true;

        }
    }

    public void OnTargetAction() {

        // With the tween turned off, the target scale is applied instantly once the move has
        // finished.
        if (scaleOnTarget && !this.useScaleEffect) {
            this.transform.localScale =this.onTargetScale;
        }

        if (this.DestroyOnDone) {
            Destroy(this.gameObject);
        }
    }

    public bool checkDone() {
        return this.isDone;
    }

    void PlaySound() {
        if (soundPlay != null) {
            AudioSource.PlayClipAtPoint(soundPlay, Vector3.zero);
        }
        
    }
}
