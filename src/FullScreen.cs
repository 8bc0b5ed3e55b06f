using UnityEngine;

public class FullScreen : MonoBehaviour {

	public bool EnableBanner = true;

	// The part of the screen's height that the banner's strip takes at the bottom.
	const float BannerStrip = 0.1f;

	/// <summary>
	/// While the banner is enabled the camera leaves its strip free; once not, it fills the screen.
	/// </summary>
	void Update ( ) {
		if ( EnableBanner ) {
			camera.rect = new Rect ( 0 , BannerStrip , 1 , 1 - BannerStrip );
		} else {
			camera.rect = new Rect ( 0 , 0 , 1 , 1 );
		}
	}
}
