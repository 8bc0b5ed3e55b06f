/*
 * Runs a mini game. Each second it spawns one collectible with a random sprite and, after the
 * first second, up to numBom bombs, and hands each AddRandomForce its target, sound and kind. The
 * static score is shown every frame and raises the bomb count. Going past targetScore clamps the
 * score, stops play and spawns a win effect. If isPlayable turns false in any other way, the
 * current scene reloads after 2 seconds.
 */
using UnityEngine;

public class MiniGameManager : MonoBehaviour {
    public Sprite[] sampleSprite;
    public Sprite[] Booms;
    public GameObject objectTemp;

    public UILabel scoreLabel;

    public static int score;

    public Transform target;
    public AudioClip au;
    public AudioClip Boomau;
    public AudioClip spawn;

    public GameObject ExplosionEffect;

    public int targetScore = 200;
    public GameObject WinEffect;
    public GameObject nextBtn;
    private int numBom;

    private bool isDone;
    public string NextSceneName;

    [HideInInspector]
    public static bool isPlayable = true;
	// Use this for initialization
	void Start () {
        isPlayable = true;
        score = 0;

        // Both spawners first fire after one second and then every second.
        this.InvokeRepeating("SpawnThing", 1, 1);
        this.InvokeRepeating("SpawnBoom", 1, 1);
	}
	
	// Update is called once per frame
	void Update () {

        scoreLabel.text = score.ToString();

        // Example: score 130 gives 2 bombs per wave, and score 300 gives 6, capped to 5.
        int tempSpawn = score / 50;

        if (tempSpawn > 5) {
            numBom = 5;
        }
        else {
            numBom = tempSpawn;
        }

        if (score > targetScore) {
            score = targetScore;
            isPlayable = false;
            // Setting isDone here keeps the reload branch below from running after a win.
            this.isDone = true;
            this.SpawnWin();
        }


        if (!this.isDone && !isPlayable) {
            this.isDone = true;
            this.Invoke("EndGame", 2);
            
        }

	}

    void NextScene(){
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("par")) {
            Destroy(g);
        }

        Application.LoadLevel(NextSceneName);
    }

    void SpawnWin() {
        Instantiate(this.WinEffect, nextBtn.transform.position,Quaternion.identity);
    }

    void EndGame() {
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("par")) {
            Destroy(g);
        }
        Application.LoadLevel(Application.loadedLevelName);
    }

    void SpawnThing() {
        if (!isPlayable) {
            return;
        }
        // The integer Random.Range excludes its upper bound, so the x position is -2, -1, 0 or 1.
        GameObject temp = (GameObject) Instantiate(this.objectTemp,new Vector3(Random.Range(-2,2),-3,0),
                                                       Quaternion.identity);

        temp.GetComponent<SpriteRenderer>().sprite = sampleSprite[Random.Range(0,sampleSprite.Length)];

        AudioSource.PlayClipAtPoint(this.spawn, this.transform.position);

        AddRandomForce add = temp.GetComponent<AddRandomForce>();
        add.isBoom = false;
        add.target = target;
        add.au = this.au;
    }

    void SpawnBoom() {
        if (!isPlayable) {
            return;
        }
        for (int i = 0; i < this.numBom; i++) {

            // Existing children of this object count against the cap, so a wave only tops the
            // children up to numBom.
            if (transform.childCount >= numBom) {
                break;
            }

            GameObject temp = (GameObject) Instantiate(this.objectTemp,new Vector3(Random.Range(-2,2),-3,0),Quaternion.identity);

            temp.GetComponent<SpriteRenderer>().sprite = Booms[Random.Range(0,Booms.Length)];

            AddRandomForce add = temp.GetComponent<AddRandomForce>();

            add.parentBom = transform;

            add.isBoom = true;
            add.target = target;
            add.ExplosionEffect = this.ExplosionEffect;
            add.au = this.Boomau;
        }
    }
}
