/*
 * Shows myHint while the item is held and hides it on release or when the item enters its target.
 * The target comes from DragItemToTarget or from manualTarget.
 */
using UnityEngine;

public class ShowHint : MonoBehaviour {

	public bool getFromDrag;

	public Collider2D manualTarget;
	public GameObject myHint;

	Collider2D targetTemp;

	bool canShow;

	bool FirstTime = true;

	void Start ( ) {
		if ( getFromDrag ) {
			targetTemp = GetComponent < DragItemToTarget > ().target;
		} else {
			targetTemp = manualTarget;
		}
	}

	void Update ( ) {

	}	

	void OnMouseDown ( ) {
		// These enabled checks keep the handlers idle while ItemChecker holds this component
		// disabled.
		if ( !enabled ) {
			return ;
		}
		canShow = true;
		if ( FirstTime ) {
			doShowHint ( );
			FirstTime = false;
		} else {
			// Later presses show the hint through Invoke instead of directly.
			Invoke ( "doShowHint" , 0f );
		}
	}

	void OnMouseUp ( ) {
		if ( !enabled ) {
			return ;
		}
		myHint.SetActive ( false );
		canShow = false;
	}

	void doShowHint ( ) {
		if ( canShow && !myHint.activeSelf ) {
			myHint.SetActive ( true );
		}
	}
	
	void OnTriggerEnter2D ( Collider2D other ) {
		if ( !enabled ) {
			return ;
		}
		if ( other.Equals ( targetTemp ) ) {
			canShow = false;
			myHint.SetActive ( false );
		}
	}

}
