/*
 * Tapping destroys myHint while it is active, then removes this component.
 */
using UnityEngine;

public class KillHintWhenTouch : MonoBehaviour {

	public GameObject myHint;

	void Start ( ) {
	
	}

	void Update ( ) {
	
	}

	void OnMouseDown ( ) {
		if ( myHint.activeSelf ) {
			Destroy ( myHint );
			Destroy ( this );
		}
	}
}
