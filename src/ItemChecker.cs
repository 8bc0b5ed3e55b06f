/*
 * Gates a dirty item's washing steps. Its parent's drag and hint stay off until the Dust child is
 * gone and at most two children remain, and then Water appears and dragging unlocks. Until then a
 * looping hint moves from the item to hintPos, and it is retargeted to StorePos once unlocked.
 * When the drag reports done, the item advances Play2Manager's queue, drops the hint and removes
 * itself.
 */
using UnityEngine;

public class ItemChecker : MonoBehaviour {

	public GameObject hintSample;
	public GameObject hintPos;
	public GameObject StorePos;

	GameObject dust;
	GameObject water;

	DragItemToTarget drag2Target;
	ShowHint showHint;

	GameObject temp;

	bool isShowHint;

	void Start ( ) {
		drag2Target = transform.parent.GetComponent < DragItemToTarget > ();
		showHint 	= transform.parent.GetComponent < ShowHint >();
		showHint.enabled = false;
		drag2Target.enabled = false;
		foreach ( Transform child in transform ) {
			if ( child.name.Equals ( "Dust" ) ) {
				dust = child.gameObject;
			}
			if ( child.name.Equals ( "Water" ) ) {
				water = child.gameObject;
				water.SetActive ( false );
			}
		}
	}

	void Update ( ) {
		if ( !dust.activeSelf ) {
			// Dust and Water, found in Start, can account for these two children.
			if ( transform.childCount <= 2 ) {
				if ( !water.activeSelf ) {
					water.SetActive ( true );
					if ( isShowHint ) {
						iTween.MoveTo ( temp , iTween.Hash ( "name" , "2Hint", "position" , StorePos.transform , "time" , 3 , "looptype" , iTween.LoopType.loop ) );
					}
					drag2Target.enabled = true;
					showHint.enabled = true;
				}	
			} else {
				if ( !isShowHint ) {
					Debug.Log ("Show hint");
					isShowHint = true;
					temp = (GameObject) Instantiate ( hintSample ,  transform.position , Quaternion.identity );
					iTween.MoveTo ( temp , iTween.Hash ( "name" , "1Hint" , "position" , hintPos.transform , "time" , 3, "looptype" , iTween.LoopType.loop ) );
				}
			}
		}
		
		if ( drag2Target.checkDone ( ) ) {
			Play2Manager.NextItems ( );
			if ( temp != null ) {
				Destroy ( temp );
			}
			Destroy (this);	
		}
	}

}
