/*
 * Loads the scene named nameLever, either right away in Start when autoPlay is set or on click
 * through OnMouseDown or OnClick. LoadLever waits DelayTime, then pulses this object's scale for
 * one second. It then destroys every object tagged "par" and every entry in thing2Destroy, and
 * loads through GameManager.LoadLevel when useLoad is set or Application.LoadLevel otherwise.
 */
using UnityEngine;
using System.Collections;

public class nextScene : MonoBehaviour {
	public string nameLever;
    public AudioClip soundOnClick;
    public bool autoPlay = true;
    public bool useLoad;
    public float DelayTime;

    public GameObject[] thing2Destroy;
	// Use this for initialization
	void Start () {
        // An unassigned string from the Inspector is usually empty, not null, so both are checked.
        if (!string.IsNullOrEmpty(nameLever) && autoPlay) {
            if (soundOnClick != null) {
                AudioSource.PlayClipAtPoint(soundOnClick, this.transform.position);
            }

            StartCoroutine(LoadLever());
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown() {
		if (!string.IsNullOrEmpty(nameLever)) {

            if (soundOnClick != null) {
                AudioSource.PlayClipAtPoint(soundOnClick, this.transform.position);
            }
            
            StartCoroutine(LoadLever());

		}
		else {
			Debug.Log("NO NAME LEVER");
		}
	}

    /// <summary>
    /// Public entry point that runs the same path as a mouse click.
    /// </summary>
    public void OnClick() {
        Debug.Log("On Click");
        OnMouseDown();
    }

    public void TestClick() {
        Debug.Log("You're test");
    }

    IEnumerator LoadLever() {

        

        yield return new WaitForSeconds(DelayTime);

        // The pingPong loop keeps pulsing between 1 and 1.2 until the scene changes.
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", Vector3.one * 1.2f, "time", 1, "looptype", iTween.LoopType.pingPong));
        
        yield return new WaitForSeconds(1);
        
        // Objects tagged "par" are cleared before every load.
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("par")) {
            Destroy(g);
        }

        foreach (GameObject g in thing2Destroy) {
            Destroy(g);
        }

        if (useLoad) {
            GameManager.LoadLevel(nameLever);
        }
        else {
           Application.LoadLevel(nameLever);
        }
    }
}
