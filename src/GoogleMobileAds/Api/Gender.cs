/*
 * Gender values an ad request can carry, including unknown.
 */
namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female,
    }
}
