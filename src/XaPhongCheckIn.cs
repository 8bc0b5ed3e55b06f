/*
 * Particle that removes itself at start unless its collider overlaps its parent's. Touching Water,
 * or a call to Kill, starts a one-time fade of the particle colour.
 */
using UnityEngine;

public class XaPhongCheckIn : MonoBehaviour {

	bool isDone;

	void Start ( ) {
		if ( transform.parent != null ) {
			if ( !this.collider2D.bounds.Intersects ( transform.parent.collider2D.bounds ) ) {
				Debug.Log ("I'm Partical,I'm not belong parent,I'm gone!");
				Destroy ( this.gameObject );
			}
		} else {
			Debug.Log ("I'm Partical,I'm no parent,I'm gone!");
			Destroy ( this.gameObject );
		}
	}

	public void Kill ( ) {
		if ( isDone ) {
			return ;
		}
		isDone = true ;
		InvokeRepeating ( "Killer" , 0.5f , 0.5f );
	}

	void Update ( ) {
	
	}

	void OnTriggerStay2D ( Collider2D other ) {
		if ( other.tag == "Water" ) {
			Kill ( );
		}
	}

	/// <summary>
	/// Takes 0.1 alpha every half second, so from full alpha it lasts about 5.5 seconds.
	/// </summary>
	void Killer ( ) {
		Color col = particleSystem.startColor;
		col.a -= 0.1f;
		if ( col.a < 0 ) {
			Destroy ( this.gameObject );
		}  
		particleSystem.startColor  = col;
	}

}
