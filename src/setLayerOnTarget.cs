/*
 * On first touching its target, taken from DragItemToTarget or the target field, moves this
 * renderer to newLayerName and newSortNum, then removes itself.
 */
using UnityEngine;

public class setLayerOnTarget : MonoBehaviour {

	public string 	newLayerName;
	public int 		newSortNum;
	public Collider2D target;
	Collider2D myT;
	public bool getFrDrag = true;

	void Start ( ) {
		if ( getFrDrag ) {
			myT = GetComponent < DragItemToTarget > ().target;
		} else {
			myT = target;
		}
	}

	void Update ( ) {
	
	}

	void OnTriggerEnter2D ( Collider2D other ) {
		if ( other.Equals ( myT ) ) {
			renderer.sortingLayerName = newLayerName;
			renderer.sortingOrder 	  = newSortNum;
			Destroy ( this );
		}
	}
}
