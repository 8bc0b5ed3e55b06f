/*
 * A tap toggles nuoc on (animation stage 1) and off (stage 2). Every three seconds while the water
 * runs, all XaPhongCheckIn objects start fading. The hint shows when the water is off, cd is
 * cleared and any of them remain.
 */
using UnityEngine;

public class VoiNuocPlay5 : MonoBehaviour {
	
	public GameObject nuoc;
	
	public Animator aniH2o;

	public GameObject myHint;
	
	public ClearDust cd;
	
	void Start ( ) {
		nuoc.SetActive ( false );
		myHint.SetActive ( false );
		InvokeRepeating ( "KillXaPhong" , 3f , 3f );
	}

	void Update ( ) {
		if ( !nuoc.activeSelf && cd.checkClear ( ) && !myHint.activeSelf ) {
			if ( CountXaPhong ( ) > 0  ) {
				myHint.SetActive ( true );
			} else {
				myHint.SetActive ( false );
			}
		}
	}
	
	int CountXaPhong ( ) {
		// Searches the whole scene each time Update reaches here.
		return FindObjectsOfType ( typeof ( XaPhongCheckIn ) ).Length;
	}
	
	void OnMouseDown ( ) {
		if ( !nuoc.activeSelf ) {
			nuoc.SetActive ( true );
			aniH2o.SetInteger( "stage" , 1 );
			if ( myHint.activeSelf ) {
				myHint.SetActive ( false );
			}
		} else {
			nuoc.SetActive(false);
			aniH2o.SetInteger ( "stage" , 2 );
		}
	}
	
	void KillXaPhong ( ) {
		if ( nuoc.activeSelf ) {
			foreach ( XaPhongCheckIn xh in FindObjectsOfType ( typeof ( XaPhongCheckIn ) ) ) {
				xh.Kill ( );
			}
		}
	}
}
