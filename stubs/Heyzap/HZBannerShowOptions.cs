// Stand-in for the Heyzap ads SDK's banner options.
namespace Heyzap
{
    /// <summary>
    /// Where a Heyzap banner is shown ("top" or "bottom").
    /// </summary>
    public class HZBannerShowOptions
    {
        public string Position;
    }
}
