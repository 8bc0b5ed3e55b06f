/*
 * When this object has no children left, spawns three win effects at random integer points and
 * shows NextBtn, once.
 */
using UnityEngine;

public class checkWin : MonoBehaviour {

	public GameObject effectWin;
	public GameObject NextBtn;

	void Start ( ) {
	
	}

	void Update ( ) {
		if ( transform.childCount <= 0 ) {
			for ( int i = 0 ; i < 3 ; i ++ ) {
				Instantiate ( effectWin , new Vector3 ( Random.Range ( -3 , 3 ) , Random.Range ( -3 , 3 ) , 0) , Quaternion.identity);
				
			}
			NextBtn.SetActive ( true );
			Destroy ( this );
		}
	}
}
