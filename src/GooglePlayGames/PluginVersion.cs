namespace GooglePlayGames {
  /// <summary>
  /// Plugin version information for google-play-games-plugin.
  /// </summary>
  public class PluginVersion {
    public const string VersionKeyCPP = "00911";
    public const string VersionKeyU5 = "00915";
    /// The numeric version of this plugin.
    public const int VersionInt = 2342;
    /// The semantic string version of this plugin.
    public const string VersionString = "0.9.27";
    /// <summary>
    /// The version key is the version string with zero padding and no dots: 0.9.27 becomes 00927.
    /// </summary>
    public const string VersionKey = "00927";
    public const int MinGmsCoreVersionCode = 8115000;
    /// The minimum required version of play services.
    public const string PlayServicesVersionConstraint = "8.1+";
  }
}
