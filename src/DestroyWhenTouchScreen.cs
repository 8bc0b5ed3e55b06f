using UnityEngine;

public class DestroyWhenTouchScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Any press anywhere, not just on this object, removes it.
        if (Input.GetMouseButtonDown(0)) {
            Destroy(this.gameObject);
        }
	
	}
}
