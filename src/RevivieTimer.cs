/*
 * Shows a five-second countdown popup. Enabling it zooms it in and starts a countdown that ticks
 * once per second, starting one second later. At zero it zooms out and closes the notification.
 * Disabling resets the count, the text and the flag, and cancels the repeating call.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class RevivieTimer : MonoBehaviour 
{

	public Text timer;
	bool isHidden;
	float time = 5;

	void OnEnable()
	{
		time = 5;

		StartCoroutine(Show());
	}

	void OnDisable()
	{
		time = 5;
		timer.text = time.ToString();
		isHidden = false;
		CancelInvoke();
	}

	IEnumerator Show()
	{
		StartCoroutine(Action
			.ZoomTo(this.gameObject, new Vector2(1.3f, 1.3f), 0.2f));

		yield return Wait.POINT_TWO_SECOND;

		StartCoroutine(Action
			.ZoomTo(this.gameObject, new Vector2(1, 1), 0.2f));

		InvokeRepeating("CountDown", 1, 1);
	}

	IEnumerator Hide()
	{
		StartCoroutine(Action
			.ZoomTo(this.gameObject, new Vector2(1.3f, 1.3f), 0.2f));

		yield return Wait.POINT_TWO_SECOND;

		StartCoroutine(Action
			.ZoomTo(this.gameObject, new Vector2(0, 0), 0.2f));

		yield return Wait.POINT_TWO_SECOND;

		Notification.Notify.Close();
	}

	void CountDown() 
	{
		time--;

		timer.text = time.ToString ();

		// isHidden keeps Hide to a single run even if CountDown fires again below zero.
		if (time <= 0 && !isHidden) 
		{
			isHidden = true;

			StartCoroutine(Hide());
		}
	}
}
