/*
 * Launches a spawned piece with a random push and spin, then handles taps. A normal piece stops,
 * shrinks and flies to target, and OnDone scores 10 when it arrives. A bomb piece (isBoom) blinks
 * from the start, and a tap on it ends play and explodes it. Pieces below y = -5 are removed.
 */
using UnityEngine;

public class AddRandomForce : MonoBehaviour {

	public Transform target;

	public AudioClip au;

	public bool isBoom;

	public GameObject ExplosionEffect;

	SpriteRenderer sr;
	bool isDone;

	public Transform parentBom;

	void Start ( ) {

		float randomX = 0;
		// Integer Random.Range excludes its max, so pieces above y = 0 get an x of -2 or -1 and
		// all others get 0 or 1.
		if ( transform.position.y > 0 ) {
			randomX = Random.Range ( -2 , 0 );
		} else {
			randomX = Random.Range ( 0 , 2 );			
		}

		Vector2 force = new Vector2 ( randomX , Random.Range ( 2f , 3.5f ) );
		// For example, (-1, 3) becomes (-17, 51).
		force *= 17;

		rigidbody2D.AddForceAtPosition ( force , new Vector2 ( Random.Range ( -1 , 1 ) , Random.Range( -1 , 1 ) ) );
		rigidbody2D.AddTorque ( Random.Range ( -10, 10 ) );	

		sr = GetComponent < SpriteRenderer >();

		if ( isBoom ) {
			InvokeRepeating ( "BoomEffect" , 0.1f , 0.1f );
			transform.parent = parentBom;
		}		

	}

	void Update ( ) {
		if ( transform.position.y < -5 ) {
			Destroy ( gameObject );
		}
	}

	void OnMouseDown ( ) {
		if ( !MiniGameManager.isPlayable ) {
			return ;
		}
		if ( isDone ) {
			return ;
		}
		// Removing the body stops physics from moving the piece during the tweens, and isDone then
		// blocks repeat taps.
		Destroy ( rigidbody2D );
		isDone = true;
		if ( !isBoom ) {
			sr.sortingOrder = -2;
			iTween.ScaleTo ( this.gameObject , iTween.Hash ( "scale" , new Vector3 ( 0.5f , 0.5f , 1 ) , "time" , 3 ) );
			iTween.MoveTo ( this.gameObject , iTween.Hash ( "position" , target , "time" , 1 , "oncomplete" , "OnDone" ) );
		} else {
			MiniGameManager.isPlayable = false;
			AudioSource.PlayClipAtPoint ( au , Vector3.zero );
			Instantiate ( ExplosionEffect , transform.position , Quaternion.identity );

			Destroy ( gameObject );
		}
	}

	void OnDone ( ) {
		AudioSource.PlayClipAtPoint ( au , Vector3.zero );
		MiniGameManager.score += 10;
		Destroy ( gameObject , 5f );
	}

	void BoomEffect ( ) {
		if ( sr.color != Color.white ) {
			sr.color = Color.white;	
		} else {
			sr.color = Color.gray;
		}
	}

}
