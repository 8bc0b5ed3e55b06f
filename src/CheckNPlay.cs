/*
 * Once this object has no children left, waits 3 seconds and then either sets the animator's
 * "stage" to 1 or, with no animator, moves myO to newPos. Finally it removes this component.
 */
using UnityEngine;

public class CheckNPlay : MonoBehaviour {
    public Animator myAni;
    public GameObject myO;
    public Transform newPos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        

        if (this.transform.childCount <= 0) {
            this.Invoke("NextSt", 3);
        }

	}

    void NextSt() {
        if (myAni != null) {
            myAni.SetInteger("stage", 1);
        }
        else {
            iTween.MoveTo(myO, newPos.position, 3);
        }
        Destroy(this);
    }
}
