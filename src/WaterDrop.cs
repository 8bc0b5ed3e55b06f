/*
 * Every timeToMakeThing seconds (the value read once at Start), a 1 in MaybeHave chance spawns
 * _thing within 0.2 units, plays SoundWater and hides the copy from the hierarchy.
 */
using UnityEngine;

public class WaterDrop : MonoBehaviour {

	public GameObject _thing;

	public AudioClip SoundWater;

	public float timeToMakeThing = 2;
	
	public int MaybeHave = 2;

	void Start ( ) {
		InvokeRepeating ( "Makething" , 0.1f , timeToMakeThing);	
	}

	void Update ( ) {
		
	}

	void Makething ( ) {
		// Skips while the parent, or this object when it has no parent, is inactive.
		if ( transform.parent != null ) {
			if ( !transform.parent.gameObject.activeSelf ) {
				return ;
			}
		} else {
			if ( !gameObject.activeSelf ) {
				return ;
			}
		}
		if ( Random.Range ( 0 , MaybeHave ) == 0 && transform.renderer.enabled && gameObject.activeSelf ) {
			Vector3 newpos = new Vector3 ( Random.Range ( -0.2f , 0.2f ) , Random.Range ( -0.2f , 0.2f) , 0 );
			GameObject temp = ( GameObject ) Instantiate ( _thing , transform.position + newpos , _thing.transform.rotation );
			AudioSource.PlayClipAtPoint ( SoundWater , transform.position );
			temp.hideFlags = HideFlags.HideInHierarchy;
		}
	}
}
