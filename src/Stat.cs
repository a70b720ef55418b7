/*
 * Keeps play statistics in PlayerPrefs, where a missing key reads as 0: a games-played count, a
 * running score total and seconds played. CountSeconds adds one second and schedules itself again
 * a second later until StopCountingSeconds cancels every pending Invoke on this component. The
 * getters format these values as strings.
 */
using UnityEngine;

using System;
public class Stat : MonoBehaviour
{
	const string TOTAL_SCORE = "stat_TotalScore";
	const string GAME_PLAYED = "stat_GamePlayed";
	const string TIME_SPENT = "stat_TimeSpent";

	
	
	public static void SetGamePlayCounts ()
	{
		int tempValue = PlayerPrefs.GetInt (GAME_PLAYED);
		tempValue++;
		PlayerPrefs.SetInt (GAME_PLAYED, tempValue);
	}
	
	
	public static void SetScore() {
		int tempScore=PlayerPrefs.GetInt(TOTAL_SCORE);
		// Each call adds the current score to the total once more.
		PlayerPrefs.SetInt(TOTAL_SCORE,tempScore+GlobalData.score);
	}

	
	
	public void CountSeconds ()
	{
		int timeTempValue = PlayerPrefs.GetInt (TIME_SPENT);
		timeTempValue++;
		
		PlayerPrefs.SetInt (TIME_SPENT, timeTempValue);
		
		Invoke ("CountSeconds", 1);
	}
	
	
	public void StopCountingSeconds ()
	{
		CancelInvoke ();
	}
	
	#region getter
	
	/// <returns>Total time played</returns>
	public static TimeSpan GetTotalTime()
	{
		return TimeSpan.FromSeconds(PlayerPrefs.GetInt(TIME_SPENT));
	
	}



	public static string GetTotalGamePlayed() {
		return PlayerPrefs.GetInt (GAME_PLAYED).ToString ();
	}

	public static string GetBestScore() {
		return PlayerPrefs.GetInt ("highScore").ToString ();
	}

	public static string GetTotalScore() {
		return PlayerPrefs.GetInt (TOTAL_SCORE).ToString ();
	}

	public static string GetAVG() {
		try{
			// Integer division truncates: 25 points over 4 games gives 6; with no games played the
			// division throws and "0" is returned.
			int avg = PlayerPrefs.GetInt(TOTAL_SCORE)/PlayerPrefs.GetInt (GAME_PLAYED);
			return avg.ToString();
		}catch(DivideByZeroException) {
			return 0 + string.Empty;
		}
	}

	public static string GetTimeSpent() {
		// Hours are counted in total, whole days included. For example, 3725 s shows as "1h 2m 5s"
		// and 90000 s as "25h 0m 0s".
		if (GetTotalTime().TotalHours >= 1) {
			return (int)GetTotalTime().TotalHours +"h "+GetTotalTime().Minutes+"m "+GetTotalTime().Seconds+"s" ;
		}
		if(GetTotalTime().Minutes >= 1) {
			if(GetTotalTime().Hours < 1) {
				// For example, 125 s shows as "2m 5s"; under a minute only seconds are shown, as
				// in "59s".
				return GetTotalTime().Minutes + "m " +GetTotalTime().Seconds+"s";
			}
		}

		return GetTotalTime().Seconds+"s";

	}
	
	#endregion
}
