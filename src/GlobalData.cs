/*
 * Static state shared across scenes for the current run: score, game and pause flags, swipe state
 * and the screenshot texture shown at game over. These fields keep their values through scene
 * loads.
 */
using UnityEngine;

public class GlobalData : MonoBehaviour {
	public static int score;
	public static bool isGameOver;
	public static bool isInGamePlay;
	public static bool isInPause;
	public static bool canSwipe = true;
	public static bool isPlayButtonClicked;

	public static string swipeDirection;
	
	public static int wrongDirectionFrequency = 4;
	public static int wrongDirectionMaxArrow = 1;
	
	public static bool isRevivalGamePlayPlayed;

	/// <summary>
	/// The faulty color texture for Screenshot
	/// </summary>
	public static Texture2D faultyTex;
	
}
