/*
 * Shows the first child, Water, once the item leaves its start and unlocks the parent's drag when
 * no children remain. Advances Play2Manager when dragging is done.
 */
using UnityEngine;

public class ItemPlay3Checker : MonoBehaviour {
	DragItemToTarget drag;
	GameObject Water;
	
	Vector3 startPos;
	
	void Start ( ) {
		startPos = transform.position;
		drag = transform.parent.GetComponent < DragItemToTarget> ();
		drag.enabled = false;
		Water = transform.GetChild(0).gameObject;
		Water.SetActive ( false );
	}
	
	void Update ( ) {
		if ( transform.position != startPos && Water != null && !Water.activeSelf ) {
			Water.SetActive ( true );	
		}
		if ( transform.childCount == 0 ) {
			drag.enabled = true;
		}
		if ( drag.checkDone () ) {
			Play2Manager.NextItems ( );	
			Destroy ( this );
		}
	}
}
