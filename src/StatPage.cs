/*
 * Stats screen: on start it reports analytics and fills five Text fields from Stat. Share posts a
 * screenshot with a localized title and message, and Back loads the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;
using FrispSocial;
public class StatPage : MonoBehaviour 
{
	public Text UIBestScore;
	public Text UIGamePlayed;
	public Text UITotalScore;
	public Text UIAvg;
	public Text UITimeSpent;

	void Start () 
	{
		CAnalytics.Report (CAnalytics.STAT_SCENE);

		UIBestScore.text = Stat.GetBestScore ();
		UIGamePlayed.text = Stat.GetTotalGamePlayed ();
		UITotalScore.text = Stat.GetTotalScore ();
		UIAvg.text = Stat.GetAVG ();
		UITimeSpent.text = Stat.GetTimeSpent ();
	}

	public void Share()
	{
		// PostScreenshot yields an iterator that only runs once it is started as a coroutine here.
		StartCoroutine(ScreenshotSharer.Instance().PostScreenshot(Localize.Instance.GetTextValue 
			(Localize.GetMemberName(() => Messages.stat_share_title)), Localize.Instance.GetTextValue 
			(Localize.GetMemberName(() => Messages.download_this_amazing_game))));
	}

	public void Back()
	{
		Navigation.Instance.LoadLevel (CONSTANT.GAME_PLAY_SCENE);
	}
}
