// Stand-in for the Google Mobile Ads SDK's banner positions.
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Where a banner sits on the screen.
    /// </summary>
    public enum AdPosition
    {
        Bottom
    }
}
