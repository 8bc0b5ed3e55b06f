/*
 * Declares the round won once clearnDust is cleared and checker holds at most one child: it spawns
 * the effect, shows nextBtn and removes itself. On the last round (isEnd) it also hides the banner
 * and shows both menus, once and only when TestConnect reports connected.
 */
using UnityEngine;

public class Play5Checker : MonoBehaviour {

	public ClearDust clearnDust;

	public GameObject nextBtn;
	public GameObject effectWin;

	public Transform checker;

	public bool isEnd;

	public GameObject menu1;
	public GameObject menu2;

	TestConnect Connect;

	bool showEndOnce = true;

	void Start ( ) {
	
	}

	void Update ( ) {
		if ( clearnDust.checkClear ( ) && getXaPhong ( ) <= 1 ) {
			Instantiate ( effectWin , Vector3.zero , Quaternion.identity );
			nextBtn.SetActive ( true );
			if ( isEnd ) {
				Debug.Log("aaa");
				if ( showEndOnce ) {
					showEndOnce = false;	
					Connect = GameObject.Find ( "LoadAdsApp" ).GetComponent < TestConnect > ();
					if ( Connect.Connected ) {
						MyAdsManager.HideBanner();
						GameObject.Find("CamLanscape").GetComponent < FullScreen> ().EnableBanner = false;
						menu1.SetActive ( true );
						menu2.SetActive ( true );
					}
				}
			}
			Destroy ( this );
		}
	}

	int getXaPhong ( ) {
		return checker.childCount; 
	}
}
