// Stand-in for the Google Mobile Ads SDK's ad request: a request carries no targeting here.
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// One request for an ad, made with <see cref="Builder"/>.
    /// </summary>
    public class AdRequest
    {
        private AdRequest()
        {
        }

        /// <summary>
        /// Builds an <see cref="AdRequest"/>.
        /// </summary>
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }
}
