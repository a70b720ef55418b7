/*
 * Gathers string constants used elsewhere: the scene name that Navigation.Back loads when no
 * ContextMenu exists, a leaderboard ID, six achievement IDs and two store page addresses.
 */
using UnityEngine;

public class CONSTANT
{
	/// <summary>
	/// Must match the scene name in the build.
	/// </summary>
	public const string GAME_PLAY_SCENE = "GamePlay";
	public const string LEADERBOARD_ID = "LEADERBOARD_ID_PLACEHOLDER";
	public const string ACHIEVEMENT_MILESTONE_2 = "ACHIEVEMENT_MILESTONE_2_ID_PLACEHOLDER";
	public const string ACHIEVEMENT_MILESTONE_5 = "ACHIEVEMENT_MILESTONE_5_ID_PLACEHOLDER";
	public const string ACHIEVEMENT_MILESTONE_10 = "ACHIEVEMENT_MILESTONE_10_ID_PLACEHOLDER";
	public const string ACHIEVEMENT_MILESTONE_20 = "ACHIEVEMENT_MILESTONE_20_ID_PLACEHOLDER";
	public const string ACHIEVEMENT_MILESTONE_40 = "ACHIEVEMENT_MILESTONE_40_ID_PLACEHOLDER";
	public const string ACHIEVEMENT_MILESTONE_100 = "ACHIEVEMENT_MILESTONE_100_ID_PLACEHOLDER";
	public const string RATE_APP_URL = "https://play.google.com/store/apps/details?id=com.ralvetro.swiperoo";
	public const string MORE_GAME_URL = "https://play.google.com/store/apps/dev?id=0000000000000000000";
	/// <summary>
	/// The constructor does nothing; every member is const and is read through the type name.
	/// </summary>
	public CONSTANT ()
	{
	}
}
