/*
 * Runs the countdown bar: after the first swipe, during gameplay outside the tutorial, fillAmount
 * falls by deltaTime/reducingSpeed each frame, so with reducingSpeed 2 a drop of 1 takes 2 s. Once
 * it is at or below CURRENT_MIN_TIME, the time's-up text and sprite are shown and Manage.GameOver
 * is started.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;

public class TimeLoader : MonoBehaviour
{
	public Image full;
	public static float MAX_MIN_TIME = -0.2f;
	public static float CURRENT_MIN_TIME;
	public static float DEFAULT_MIN_TIME;
	public float fillAmount = 1;

	public float fillingSpeed = 10f;
	public static float reducingSpeed = 2f;


	void Update ()
	{
		if (!Singleton<Manage>.Instance.isFirstSwiped) {
			return;
		}

		if (GlobalData.isInGamePlay && !Tutorial.isInTutorial) {
			if (fillAmount > CURRENT_MIN_TIME) {
				fillAmount -= Time.deltaTime / reducingSpeed;
			} else {
                ScoreManager.Instance.score.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.times_up));
				Singleton<Manage>.Instance.ouchImage.sprite = Singleton<Manage>.Instance.timeOutSprite;
				Singleton<Manage>.Instance.ouch.SetActive(true);
				
				StartCoroutine(Singleton<Manage>.Instance.GameOver());
			}
			
			
				
		}
		full.fillAmount = fillAmount;
	
	}
	
	
	
}
