// Stand-in for the Google Mobile Ads SDK's ad sizes.
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The size of a banner.
    /// </summary>
    public class AdSize
    {
        /// <summary>A banner as wide as the screen.</summary>
        public static readonly AdSize SmartBanner = new AdSize("smart banner");

        private readonly string name;

        private AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
