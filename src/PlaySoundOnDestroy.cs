using UnityEngine;

public class PlaySoundOnDestroy : MonoBehaviour {
    public AudioClip sound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Plays even when the object goes away with a scene unload, not just with Destroy.
    /// </summary>
    void OnDestroy() {

        if (this.sound != null) {
            AudioSource.PlayClipAtPoint(this.sound, Vector3.zero);
        }
    }
}
