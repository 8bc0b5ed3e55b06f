/*
 * Picks a random sprite from s at start, and s must be non-empty.
 */
using UnityEngine;

public class RandomSpawn : MonoBehaviour {

	public Sprite [] s;

	void Start ( ) {
		GetComponent < SpriteRenderer > ().sprite = s [ Random.Range ( 0 , s.Length ) ];
	}

	void Update ( ) {

	}
}
