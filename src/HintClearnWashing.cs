/*
 * Keeps the hint hidden with its animation frozen until xaPhong becomes active, then shows and
 * plays it and removes itself.
 */
using UnityEngine;

public class HintClearnWashing : MonoBehaviour {

	public GameObject xaPhong;
	bool isShow;
	SpriteRenderer mySr;
	Animator ani;

	void Start ( ) {
		ani = GetComponent < Animator > ();
		ani.speed = 0;
		mySr = GetComponent < SpriteRenderer > ();
		mySr.enabled = false;
	}

	void Update ( ) {
		if ( xaPhong.activeSelf ) {
			if ( !isShow ) {
				ani.speed = 1;
 				mySr.enabled = true;
			}
			isShow = true;
			Destroy ( this );
		}
	}
}
