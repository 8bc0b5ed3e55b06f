/*
 * Lets the user drag a separate object, thing, while this item is selected, then sends it back
 * toward this object's position after release. Selection starts in the lowercase onMouseDown, the
 * message name SwipeMenu sends to a pressed button. Update then moves thing with the held pointer,
 * and on release runs endTouch. endTouch briefly enables thing's collider and then sets onMove, so
 * later frames pull thing toward this object until they are within 2 units.
 */
using UnityEngine;
using System.Collections;

public class DragOnMenu2 : MonoBehaviour {
    private Vector3 screenPoint;
    private Vector3 offset;

    public GameObject thing;
    private Vector3 thingStartPosition;

    public bool destroyWhenEndMove;
	private bool onMove;
	private bool onDestroy;

    private bool onSelect;
    public float speedMoveBack = 30f;
    // Use this for initialization
    void Start() {
        this.thingStartPosition = this.thing.transform.position;
    }

    public bool isSelect() {
        return this.onSelect;
    }

	public bool checkThingInAction() {
		// Reports whether thing is more than 2 world units from where it started.
		if (Vector3.Distance (thing.transform.position, thingStartPosition) > 2) {
			return true;
		} else {
			return false;
		}
	}

	bool checkDestroy() {
		if (Vector3.Distance (thing.transform.position, transform.position) < 2) {
			return true;
		} else {
			return false;
		}
	}

    // Update is called once per frame
    void Update() {
		if (onSelect) {
			if (Input.GetMouseButton(0)) {		
				onMouseDrag();
			} else {
				onMouseUp();
			}
		}

		if (onMove) {
			if (!onDestroy) {
				// Example: speedMoveBack 30 at 60 fps moves thing about 0.5 units per frame.
				thing.transform.position = Vector3.MoveTowards (thing.transform.position, this.transform.position, this.speedMoveBack * Time.deltaTime);
			}
			if (checkDestroy ()) {
				Debug.Log ("potision = nhau");
				onMove = false;
				// With destroyWhenEndMove, thing jumps back to its start once it reaches this
				// object, instead of staying there.
				if (destroyWhenEndMove) {
					thing.transform.position = this.thingStartPosition;
				}
			}
		}

    }

    /// <summary>
    /// Stops the return and snaps thing home; onDestroy blocks dragging until the next select
    /// clears it.
    /// </summary>
    public void SelfD() {
		onMove = false;
        onDestroy = true;
        thing.transform.position = this.thingStartPosition;
    }

    void onMouseDown() {
        if (!this.enabled) {
            return;
        }

        onSelect = true;

        onDestroy = false;
		onMove = false;
        
        // The offset between this object and the pointer at press is later applied to thing, so
        // thing keeps that same offset from the pointer while dragged.
        offset = transform.position - Camera.main.ScreenToWorldPoint(
            new Vector3(Input.mousePosition.x,
                        Input.mousePosition.y,
                        screenPoint.z));
    }

    void onMouseDrag() {
        if (!this.enabled) {
            return;
        }

        if (!onSelect) {
            return;
        }

        if (!onDestroy) {
			onMove = false;
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
            thing.transform.position = curPosition;
        }
		else
		{
			this.onMove = false;
		}
    }

    void onMouseUp() {
        if (!this.enabled) {
            return;
        }
            
        if (!onSelect) {
            return;
        }
        this.onSelect = false;

        StartCoroutine("endTouch");
    }

    IEnumerator endTouch() {
        if (thing.collider2D != null) {
            thing.collider2D.enabled = true;
            // The collider is on for 0.1 s only, long enough for triggers at the drop point to
            // register.
            yield return new WaitForSeconds(0.1f);
            thing.collider2D.enabled = false;
            onSelect = false;
        }

        onMove = true;


    }
}
