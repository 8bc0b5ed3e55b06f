/*
 * Fades this sprite while an object tagged targetTag keeps moving inside its trigger, then spawns
 * the optional effect and destroys itself.
 */
using UnityEngine;

public class DestroyWhenTouchTag : MonoBehaviour {

	public string 		targetTag = "WaterKill";
	public GameObject 	wineffect;

	Vector3 			prePos;

	SpriteRenderer sr;

	void Start ( ) {
		sr = GetComponent < SpriteRenderer > ();
	}

	void Update ( ) {
	
	}

	void OnTriggerStay2D ( Collider2D other ) {
		if ( other.gameObject.tag == targetTag ) {
			Debug.Log ( "I'm active:" + Vector3.Distance ( other.transform.position , prePos ) );
			// Only moves over 0.1 units since the last stay count, and each takes 0.01 alpha, so
			// from full alpha about 81 moves remove it.
			if ( Vector3.Distance ( other.transform.position , prePos ) > 0.1f ) {
				Debug.Log ("Im OKE");
				UpdateMi ( );
			}
			prePos = other.transform.position;
		}
	}

	void UpdateMi ( ) {
		Color col = sr.color;
		col.a -= 0.01f;
		if ( col.a >= 0.2f ) {
			sr.color = col;
		} else {
			if ( wineffect != null ) {
				Instantiate ( wineffect , transform.position , Quaternion.identity );
			}
			Destroy ( gameObject );
		}
	}

}
