/*
 * Each second, tries to spawn thing at an integer offset of -1 or 0 on each axis, and only if that
 * point lies inside this collider.
 */
using UnityEngine;

public class SpawnThingOnMe : MonoBehaviour {

	public GameObject thing;

	void Start ( ) {
		InvokeRepeating ( "SpawnThing" , 1f ,1f );
	}

	void Update ( ) {
	
	}

	void SpawnThing ( ) {
		Vector3 random = new Vector3 ( Random.Range ( -1 , 1 ) , Random.Range ( - 1 , 1 ) , 0);
		random += transform.position;
		if ( collider2D.OverlapPoint ( new Vector2 ( random.x , random.y ) ) ) {
			Instantiate ( thing , random , Quaternion.identity );
		}
	}
}
