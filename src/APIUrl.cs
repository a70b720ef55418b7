/// <summary>
/// API URL strings from the web
/// </summary>
public class APIUrl {
	/// <summary>
	/// More games local resource URL
	/// </summary>
	public const string MORE_GAMES_RESOURCE_URL = "MoreGames/CachedJSON/games";
	/// <summary>
	/// More games local resource image URL
	/// </summary>
	public const string MORE_GAMES_IMAGE_RESOURCE_URL = "MoreGames/CachedImage/";
	/// <summary>
	/// More games image URL
	/// </summary>
	public static string MORE_GAMES_IMAGE_URL => FromSetting("common/images/") ?? "https://www.ralvetro.example/common/images/";
	/// <summary>
	/// More games URL
	/// </summary>
	public static string MORE_GAMES_URL => FromSetting("common/more.php") ?? "https://www.ralvetro.example/common/more.php";
	/// <summary>
	/// The address under the more-games server named by the SWIPEROO_MORE_GAMES_SERVER setting, when
	/// it is set
	/// </summary>
	static string FromSetting(string path) {
		string server = System.Environment.GetEnvironmentVariable("SWIPEROO_MORE_GAMES_SERVER");
		return string.IsNullOrEmpty(server) ? null : server.TrimEnd('/') + "/" + path;
	}
}
