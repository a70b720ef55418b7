/*
 * Holds score-keyed tables: diffTimeSpeed sets TimeLoader.reducingSpeed when the score equals a
 * key, and Arrows reads the wrong-direction tables. Once all four Manage flags are up on a
 * four-arrow face, Update starts one round end, guarded by the static isExecuted. Change then
 * turns the camera, recolours the cube, refills the timer, raises the score, rolls the next arrow
 * count and clears isExecuted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;

public class Difficulty : MonoBehaviour
{
	public static int noOfArrow = 2;
	public static bool isExecuted;
	public Text dontTap;
	public Dictionary<int,int> wrongDirectionFrequency;
	public Dictionary<int,int> wrongDirectionMaxArrow;

	private Dictionary<int,float> diffTimeSpeed;
	private float savedReducingSpeed = 3f;
	private float timeReducingSpeed = 3f;
	private bool isDontSwipeShown;

	void Start() {
		diffTimeSpeed = new Dictionary<int,float>();
		// TimeLoader drains fillAmount by deltaTime/reducingSpeed, so 1.8 empties a full bar in
		// 1.8 s; smaller values are harder, and a value stays until the next key is reached.
		diffTimeSpeed.Add (3,1.8f);
		diffTimeSpeed.Add (6,1.7f);
		diffTimeSpeed.Add (9,1.6f);
		diffTimeSpeed.Add (12,1.5f);
		diffTimeSpeed.Add (15,1.4f);
		diffTimeSpeed.Add (18,1.3f);
		diffTimeSpeed.Add (21,1.2f);
		diffTimeSpeed.Add (24,1f);


		wrongDirectionFrequency = new Dictionary<int, int> ();
		wrongDirectionFrequency.Add (3,2);

		wrongDirectionMaxArrow = new Dictionary<int, int> ();
		wrongDirectionMaxArrow.Add(3,4);
	}
		
	void Update ()
	{
		// Skipped while a round end runs, so the table cannot overwrite the speed swapped in
		// below.
		if(diffTimeSpeed.ContainsKey(GlobalData.score) && !isExecuted)
		{
			TimeLoader.reducingSpeed = diffTimeSpeed[GlobalData.score];
		}
		if (noOfArrow == 4 && Singleton<Manage>.Instance.UP && Singleton<Manage>.Instance.DOWN
		    && Singleton<Manage>.Instance.LEFT && Singleton<Manage>.Instance.RIGHT) 
		{
			Singleton<Manage>.Instance.tutorial.SetActive(false);
			if(!isExecuted)
			{
				if(Tutorial.isInTutorial) {
					Singleton<ContextMenu>.Instance.dontTap.SetActive(true);
					dontTap.text =Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.dont_tap));
					SoundManager.PlaySound(Singleton<SoundManager>.Instance.dontTap);

				}
				isExecuted=true;
				
				// The current speed is saved and replaced by timeReducingSpeed for this round, and
				// Change restores it.
				savedReducingSpeed=TimeLoader.reducingSpeed;
				TimeLoader.reducingSpeed=timeReducingSpeed;
				StartCoroutine(Change());
			}
		
		} else {
			// Runs every frame the four flags are not all up, restoring the swipe prompt and
			// hiding the don't-tap panel.
			dontTap.text =Localize.Instance.GetTextValue(Localize.GetMemberName(()=>Messages.swipe_to_the_direction));
			Singleton<ContextMenu>.Instance.dontTap.SetActive(false);
		}

	}
	
	private IEnumerator Change()
	{
		
		yield return Wait.ONE_SECOND;
		Singleton<ContextMenu>.Instance.dontTap.SetActive(false);
		Singleton<Manage>.Instance.cameraManager.RotateTo(new Vector3(90,0,0));
		Cube.Instance.ChangeColor();
		Singleton<Manage>.Instance.timeLoader.fillAmount=1f;
		StartCoroutine(ScoreManager.Instance.IncreaseScore());
		SetNoOfArrow();
		TimeLoader.reducingSpeed=savedReducingSpeed;
		yield return	Wait.POINT_FIVE_SECOND;
		StartCoroutine(ActiveTut());
		isExecuted=false;
		yield return null;
	}

	public static void SetNoOfArrow() {
		// randomNumber is 1..10; outside the tutorial, 1 to 7 give 2 arrows, 8 and 9 give 3, and
		// 10 gives 4, whatever the score.
		int randomNumber = UnityEngine.Random.Range(1,11);
		if (Tutorial.isInTutorial) {
			noOfArrow = UnityEngine.Random.Range (2, 5);//generates 2,3,4
		}
		else if (randomNumber < 2  && GlobalData.score>10) {
			noOfArrow = 2;
		} 
		else if (randomNumber < 5 ) {
			noOfArrow = 2;
		} 
		else if (randomNumber < 8 ) {
			noOfArrow = 2;
		} 
		else if (randomNumber < 10 ) {
			noOfArrow = 3;
		} else {
			noOfArrow=4;
		}
	

	}

	private IEnumerator ActiveTut() {
		yield return Wait.ONE_SECOND;
		if(Tutorial.isInTutorial) {
			Singleton<Manage>.Instance.tutorial.SetActive(true);
		}
		
	}

}
