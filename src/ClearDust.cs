/*
 * Eraseable dust layer: Check_bool reports whether checker is active, and clearing is enabled
 * before drawing. The first finished clear spawns the optional win effect, disables the parent's
 * collider and hides this object.
 */
using UnityEngine;

public class ClearDust : CanEraseable {

	public GameObject checker;

	public GameObject winEffect;
	
	bool isDone;

	public override bool Check_bool( ) {
		if ( checker.activeSelf ) {
			return true ;
		} else {
			return false ;
		}
	}

	public override void Before_Drawn( ) {
		setCanClear ( true );
	}
	
	public override void Finish_Fill( ) {
		Debug.Log ("Finish Fill");
	}
	
	public override void Finish_Clear( ) {
		Debug.Log ("Finish Clear");
		if ( isDone ) {
			return ;
		}
		if ( winEffect != null ) {
			Instantiate ( winEffect , transform.position , Quaternion.identity );
		}
		if ( transform.parent.collider2D != null ) {
			transform.parent.collider2D.enabled = false;
		}
		isDone = true;
		gameObject.SetActive ( false );
	}
}
