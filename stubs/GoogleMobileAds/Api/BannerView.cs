// Stand-in for the AdMob banner (GoogleMobileAds.Api): it loads and shows nothing and keeps whether
// it is shown.
namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        public bool shown;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
        }

        public void Show()
        {
            shown = true;
        }

        public void Hide()
        {
            shown = false;
        }
    }
}
