/*
 * Once NuocRuaBatAction sets canShow and both earlier hints are off, shows mHint a single time,
 * looping it toward Play2Manager's current first item. Tapping hides it.
 */
using UnityEngine;

public class HintMutXP : MonoBehaviour {

	public GameObject Hint1;
	public GameObject Hint2;
	public GameObject mHint;

	public static bool canShow = false;

	bool isDone;

	void Start ( ) {
		canShow = false;
		mHint.SetActive ( false );
	}

	void Update ( ) {
		ShowHint ( );
	}

	void ShowHint ( ) {
		if ( isDone ) {
			return ;
		}
		if ( canShow && !Hint1.activeSelf && !Hint2.activeSelf ) {
			mHint.SetActive ( true );
			// Needs tempItems to hold at least one item.
			iTween.MoveTo ( mHint , iTween.Hash ( "position" , Play2Manager.tempItems[0].transform.position , "time" , 2 , "looptype" , iTween.LoopType.loop ) );
			isDone = true ;
		}
	}

	void OnMouseDown ( ) {
		if ( mHint.activeSelf ) {
			mHint.SetActive ( false );
		}
	}

}
