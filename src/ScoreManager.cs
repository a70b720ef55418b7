/*
 * Keeps the running score and the saved best. The first instance to wake becomes Instance. Start
 * saves a new best and fills the game-over labels, and IncreaseScore adds a point with a pulse and
 * a sound. Static helpers read and write PlayerPrefs keys.
 */
using System.Collections;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
	
	public static ScoreManager Instance;
	
	public Text score;
	public GameObject tutorial;
	public Text goScore;
	public Text goBest;
	
	private bool isHighScoreCelebrated;
	private int highestScoreCounter;

	void Awake () 
	{ 
		if (Instance == null) 
		{ 
			Instance = this; 
		} 
	}

	void Start () 
	{
		// Runs before goBest is filled, so a beaten best already shows as the new value.
		SetHighScore();
	
		goScore.text = Localize.Instance.GetTextValue(
			Localize.GetMemberName<string>(() => Messages.score)
		) + " "+GlobalData.score.ToString();
		
		goBest.text = Localize.Instance.GetTextValue(
			Localize.GetMemberName<string>(() => Messages.best)
		) + " "+PlayerPrefs.GetInt("highScore").ToString();
	}
	
	public IEnumerator IncreaseScore()
	{	
		// Does nothing during the tutorial or after game over.
		if(!Tutorial.isInTutorial)
		{
			if(!GlobalData.isGameOver)
			{
				tutorial.SetActive(false);
				
				if(highestScoreCounter == 0)
				{
					GlobalData.score++;
					score.text = GlobalData.score.ToString();
				}
				else
				{
					score.text = Localize.Instance.GetTextValue(
						Localize.GetMemberName<string>(() => Messages.highest_score)
					);
					highestScoreCounter++;
					
					if(highestScoreCounter >= 3)
					{
						highestScoreCounter = 0;
					}
				}
				
				// Scales the label to 1.6 over 0.1 s, then back to 1 after a 0.1 s wait.
				StartCoroutine(Action.ZoomTo(score.gameObject, new Vector2(1.6f,1.6f), 0.1f));
				yield return Wait.POINT_ONE_SECOND;
				StartCoroutine(Action.ZoomTo(score.gameObject, new Vector2(1f,1f), 0.1f));
				
				SoundManager.PlaySound(Singleton<SoundManager>.Instance.point);
			}
		}
	}
	
	public static void SaveLastScore()
	{
		PlayerPrefs.SetInt("lastScore", GlobalData.score);
	}
	
	public static void SaveTimeReducingSpeed()
	{
		PlayerPrefs.SetFloat("timeReducingSpeed", TimeLoader.reducingSpeed);
	}
	
	public static float GetTimeReducingSpeed()
	{
		return PlayerPrefs.GetFloat("timeReducingSpeed");
	}
	
	public static int GetLastScore()
	{
		return PlayerPrefs.GetInt("lastScore");
	}
	
	public void SetHighScore()
	{
		int highScore = PlayerPrefs.GetInt("highScore");
		// Saves and reports only a strictly higher score; a tie leaves the stored best untouched.
		if(GlobalData.score > highScore)
		{
			PlayerPrefs.SetInt("highScore", GlobalData.score);
			CloudService.SetScore(GlobalData.score);
		}
	}
}
