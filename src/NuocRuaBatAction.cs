/*
 * Drives the bottle. A tap at rest moves it beside clearner, and NextAction then shows the dropper
 * and the step1 sprite. Three seconds later EndAction turns on xaphong, restores the sprite,
 * returns the bottle and lets HintMutXP show. Hint1 appears while waterchecker is active and
 * xaphongchecker is not, until the first tap.
 */
using UnityEngine;

public class NuocRuaBatAction : MonoBehaviour {

	public GameObject clearner;

	public Sprite step1;
	SpriteRenderer sr;
	Sprite 		step0;

	GameObject droper;
	public GameObject xaphong;

	public GameObject waterchecker;
	public GameObject xaphongchecker;

	public GameObject Hint1;

	Vector3 startPos;

	bool onHint;

	void Start ( ) {
		sr = GetComponent < SpriteRenderer > ();
		step0 = sr.sprite;

		droper = transform.GetChild (0).gameObject;
		droper.SetActive ( false );
		startPos = transform.position;
		Hint1.SetActive ( false );
	}

	void Update ( ) {
		if ( waterchecker.activeSelf && !xaphongchecker.activeSelf && !Hint1.activeSelf && !onHint) {
			Hint1.SetActive ( true );
		}
	}

	void OnMouseDown ( ) {
		// Taps count only while the bottle rests at its start, not during its move, drop or return.
		if ( transform.position != startPos ) {
			return ;
		}
		onHint = true;
		Hint1.SetActive ( false );
		// oncompletetarget sends the NextAction call back to this object after the 1 second move.
		iTween.MoveTo ( gameObject , iTween.Hash ( "position" , clearner.transform.position + new Vector3 ( 1 , 1 ,0 ) , "time" , 1 , "oncomplete", "NextAction" , "oncompletetarget" , gameObject ) );
	}

	void NextAction ( ) {
		Debug.Log ("OK");
		droper.SetActive ( true );
		sr.sprite = step1;
		Invoke ( "EndAction" , 3f );
	}

	void EndAction ( ) {
		xaphong.SetActive( true );
		droper.SetActive( false );
		sr.sprite = step0;
		iTween.MoveTo( gameObject , iTween.Hash ( "position" , startPos , "time" , 1 ));
		HintMutXP.canShow = true;
	}

}
