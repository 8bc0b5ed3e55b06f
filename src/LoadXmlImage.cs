using UnityEngine;
using System.Collections;
using System.Xml;

public class LoadXmlImage : MonoBehaviour {

	public string url;

	public Sprite mySprite;
	public string GooglePlayId;

	public Sprite mySpriteEnd;
	public string GooglePlayIdEnd;

	/// <summary>
	/// Reads the promotion list at url, then the images it names for the app promoted at the start and
	/// the one at the end; a missing id or image stays null.
	/// </summary>
	IEnumerator Start ( ) {
		WWW list = new WWW ( url );
		yield return list;
		if ( !string.IsNullOrEmpty ( list.error ) ) {
			yield break;
		}
		XmlDocument doc = new XmlDocument ( );
		doc.LoadXml ( list.text );
		GooglePlayId = Read ( doc , "/apps/start/@id" );
		GooglePlayIdEnd = Read ( doc , "/apps/end/@id" );

		WWW image = new WWW ( Read ( doc , "/apps/start/@image" ) );
		yield return image;
		mySprite = ToSprite ( image );

		image = new WWW ( Read ( doc , "/apps/end/@image" ) );
		yield return image;
		mySpriteEnd = ToSprite ( image );
	}

	/// <summary>
	/// An image's path is taken relative to the list's url.
	/// </summary>
	string Read ( XmlDocument doc , string path ) {
		XmlNode node = doc.SelectSingleNode ( path );
		if ( node == null ) {
			return null;
		}
		return node.Name == "image" ? new System.Uri ( new System.Uri ( url ) , node.Value ).AbsoluteUri : node.Value;
	}

	Sprite ToSprite ( WWW image ) {
		if ( !string.IsNullOrEmpty ( image.error ) ) {
			return null;
		}
		Texture2D tex = image.texture;
		return Sprite.Create ( tex , new Rect ( 0 , 0 , tex.width , tex.height ) , new Vector2 ( 0.5f , 0.5f ) );
	}
}
