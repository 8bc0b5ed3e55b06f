/*
 * While checker is active, each trigger stay on a Dust-tagged object after any movement spawns
 * xaphongPrefab parented to that object. It also starts the attached audio if that is idle.
 */
using UnityEngine;

public class Player2 : MonoBehaviour {
	
	public GameObject xaphongPrefab;
	public GameObject checker;
	
	public AudioClip soundSlap;
	
	Vector3 PrePos;
	
	void Start ( ) {
		
	}
	
	void Update ( ) {
		
	}
	
	void OnTriggerStay2D ( Collider2D other ) {
		if ( !checker.activeSelf ) {
			return ;
		}
		if ( other.tag == "Dust" ) {
			if ( Vector3.Distance ( transform.position , PrePos ) > 0 ) {
				GameObject temp = ( GameObject ) Instantiate ( xaphongPrefab , transform.position , Quaternion.identity );
				if ( audio != null && !audio.isPlaying ) {
					audio.Play();
				}
				temp.transform.parent = other.transform;
			}
			PrePos = transform.position;
		}
	}
}
