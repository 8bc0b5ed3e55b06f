using UnityEngine;
using GoogleMobileAds.Api;

public class MyAdsManager : MonoBehaviour {

	public string adUnitId;

	public static BannerView bannerView;

	/// <summary>
	/// The banner shows at the bottom of the screen from the start.
	/// </summary>
	void Start ( ) {
		bannerView = new BannerView ( adUnitId , AdSize.Banner , AdPosition.Bottom );
		bannerView.LoadAd ( new AdRequest.Builder ( ).Build ( ) );
		bannerView.Show ( );
	}

	public static void HideBanner ( ) {
		if ( bannerView != null ) {
			bannerView.Hide ( );
		}
	}
}
