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
	public const string MORE_GAMES_IMAGE_URL = "https://www.ralvetro.example/common/images/";
	/// <summary>
	/// More games URL
	/// </summary>
	public const string MORE_GAMES_URL = "https://www.ralvetro.example/common/more.php";
}
