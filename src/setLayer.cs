using UnityEngine;

public class setLayer : MonoBehaviour {
    public int LayerSort;
    public string LayerName;
	// Use this for initialization
	void Start () {
        // Needs a Renderer on the same object; sortingLayerName must name an existing sorting
        // layer.
        this.GetComponent<Renderer>().sortingOrder = LayerSort;
        this.GetComponent<Renderer>().sortingLayerName = LayerName;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
