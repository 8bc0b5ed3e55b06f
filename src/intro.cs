/*
 * Plays the attached audio 1.5 seconds after start.
 */
using UnityEngine;

public class intro : MonoBehaviour {
	
	void Start ( ) {
		GetComponent < AudioSource > ().PlayDelayed ( 1.5f);
	}

	void Update ( ) {
	
	}
	
}
