/*
 * Shows a promo image using the LoadXmlImage and TestConnect components on the LoadAdsApp object.
 * isFirst picks the start data (mySprite, GooglePlayId) or the end data (mySpriteEnd,
 * GooglePlayIdEnd). Awake hides the object when there is no internet or no connection, or when the
 * chosen sprite or id is missing, and otherwise copies the sprite in. gotoLink destroys the image
 * and opens the market page for the chosen id, and DestroyXmlImage just removes it.
 */
using UnityEngine;

public class XmlImage : MonoBehaviour {

	public SpriteRenderer myXmlImage;
	
	TestConnect Testconnect;
	LoadXmlImage loadXmlImage;
	public bool isFirst ;
	
	void Awake ( ) {
		if ( isFirst ) { //for App Start
			loadXmlImage = GameObject.Find ( "LoadAdsApp" ).GetComponent < LoadXmlImage > ();
			Testconnect = GameObject.Find ( "LoadAdsApp" ).GetComponent < TestConnect > ();
			if ( !Testconnect.InternetConnect() || !Testconnect.Connected  ) {
				this.gameObject.SetActive ( false);
			} 
			if ( Testconnect.Connected ) {
				// A null id and an empty id both hide the image.
				if ( loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId == string.Empty || loadXmlImage.GooglePlayId == null ) {
					this.gameObject.SetActive ( false );
				} else {
					myXmlImage.sprite = loadXmlImage.mySprite;
				}
			} 
		} else { // for App End
			loadXmlImage = GameObject.Find ( "LoadAdsApp" ).GetComponent < LoadXmlImage > ();
			Testconnect = GameObject.Find ( "LoadAdsApp" ).GetComponent < TestConnect > ();
			if ( !Testconnect.InternetConnect() || !Testconnect.Connected  ) {
				this.gameObject.SetActive ( false );
			} 
			if ( Testconnect.Connected ) {
				if ( loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd == string.Empty || loadXmlImage.GooglePlayIdEnd == null ) {
					this.gameObject.SetActive ( false );
				} else {
					myXmlImage.sprite = loadXmlImage.mySpriteEnd;
				}
			}
		}
	}
	
	
	
	void gotoLink ( ) {
		if ( isFirst ) {//If for App Start
			if ( loadXmlImage.mySprite != null || loadXmlImage.GooglePlayId != string.Empty || loadXmlImage.GooglePlayId != null ) {
				Destroy( this.gameObject );
				// Destroy takes effect at the end of the frame, so the URL still opens.
				Application.OpenURL ( "market://details?id=" + loadXmlImage.GooglePlayId );
			}
		} else {//End
			if ( loadXmlImage.mySpriteEnd != null || loadXmlImage.GooglePlayIdEnd != string.Empty || loadXmlImage.GooglePlayIdEnd != null ) {
				Destroy( this.gameObject );
				Application.OpenURL ( "market://details?id=" + loadXmlImage.GooglePlayIdEnd );
			}
		}	
	}
	
	void DestroyXmlImage ( ) {
		Destroy ( this.gameObject );
	}

	void Start ( ) {
	
	}

	void Update ( ) {
	
	}
}
