/*
 * Once containers a, b and c all have no children, it shows nextBtn and moves myChar to charWinPos
 * over 3 seconds. After 2 seconds it spawns four WinEffect copies at random integer positions from
 * -3 to 2. isDone makes this happen once.
 */
using UnityEngine;

public class Play1manager : MonoBehaviour {
    public GameObject a;
    public GameObject b;
    public GameObject c;
    public GameObject WinEffect;

    public GameObject myChar;
    public GameObject charWinPos;
    public GameObject nextBtn; 
    
    private bool isDone;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (!this.isDone) {
            if ( a.transform.childCount + b.transform.childCount +  c.transform.childCount == 0) {
                isDone = true;
                this.Invoke("SpawnWin", 2);
                nextBtn.SetActive(true);

                iTween.MoveTo(myChar, charWinPos.transform.position, 3);
            }
        }
	}

    void SpawnWin() {
        for (int i = 0; i < 4; i++) {
            Instantiate(this.WinEffect,new Vector3(Random.Range(-3,3),Random.Range(-3,3),0),Quaternion.identity);
        }
    }
}
