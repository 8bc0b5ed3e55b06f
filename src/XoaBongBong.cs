/*
 * After delayTime seconds, shows waters and calls Kill on every XaPhongCheckIn in the scene, then
 * repeats the calls every 3 seconds. waters stays hidden until then.
 */
using UnityEngine;

public class XoaBongBong : MonoBehaviour {

	// Use this for initialization
    public float delayTime;
    public float DelayWater;
    public GameObject waters;
	void Start () {
        waters.SetActive(false);
        this.InvokeRepeating("doKill", delayTime, 3);
        this.Invoke("doWater", delayTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void doKill() {
        var data = FindObjectsOfType(typeof(XaPhongCheckIn));
        if (data.Length > 0) {
            foreach (XaPhongCheckIn d in data) {
                d.Kill();
            }
        }
        
    }

    void doWater() {
        waters.SetActive(true);
        
    }
}
