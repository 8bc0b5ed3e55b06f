/*
 * Empty component with no behaviour of its own.
 */
using UnityEngine;

public class XaPhongSpawn : MonoBehaviour {

	void Start ( ) {
	
	}

	void Update ( ) {
	
	}

}
