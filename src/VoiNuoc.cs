/*
 * The first tap turns on nuoc and sets the water animation's stage to 1, and any tap hides the
 * hint.
 */
using UnityEngine;

public class VoiNuoc : MonoBehaviour {

	public GameObject nuoc;
	
	public Animator aniH2o;

	public GameObject myHint;
	
	void Start ( ) {
		nuoc.SetActive(false);
		myHint.SetActive ( true );
	}
	
	void Update ( ) {
		
	}
	
	void OnMouseDown ( ) {
		if ( !nuoc.activeSelf ) {
			nuoc.SetActive ( true );
			aniH2o.SetInteger( "stage" , 1 );
		}
		if ( myHint.activeSelf ) {
			myHint.SetActive ( false );
		}
	}

}
