/*
 * Starts the door animation on its first tap, hides the start hint and removes itself.
 */
using UnityEngine;

public class DoorOpen : MonoBehaviour {

	Animator ani;
	
	public static int status = 0;
	
	public GameObject startHint;
	
	public GameObject store;
	
	void Start ( ) {
		status = 0;
		ani = GetComponent < Animator >();
		startHint.SetActive ( true );
	}

	void Update ( ) {
	
	}
	
	void OnMouseDown ( ) {
		if ( ani.GetInteger( "stage") == 0 ) {
			ani.SetInteger ( "stage" , 2 );
		}
		
		if ( startHint.activeSelf ) {
			startHint.SetActive ( false );
		}
		// status is shared and reset in Start, and once it reaches 2 the store slides in over 5
		// seconds.
		status ++;
		if ( status == 2 ) {
			iTween.MoveTo ( store , new Vector3 ( -7.23f , -0.58f , 0f) , 5f);
		}
		Destroy ( this );
	}
}
