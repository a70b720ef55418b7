/*
 * Show clears Manage's four direction flags, rolls whether this showing may flip arrows and how
 * many, then starts OnShowingArrows. That coroutine hides the arrows of other root objects, turns
 * this object to the given rotation and activates noOfArrow distinct children. A flip is requested
 * by setting the child's trigger before SetActive, so Arrow.OnEnable applies it and raises the
 * flag for the flipped direction.
 */
using UnityEngine;
using System.Collections;

public class Arrows : MonoBehaviour
{
	public GameObject[] arrows;
	private bool isChanged;
	/// <summary>
	/// Pairs 0 with 1 and 2 with 3; GetArrow picks the second arrow from the other pair.
	/// </summary>
	private int[] ignoreArrow = {1,0,3,2};
	private bool isItWrongDirectionTime;
	private int maxArrowForWrongDirection;

	public void Show (Quaternion rotation)
	{
		
		isChanged = false;
		Singleton<Manage>.Instance.UP=false;
		Singleton<Manage>.Instance.DOWN=false;
		Singleton<Manage>.Instance.RIGHT=false;
		Singleton<Manage>.Instance.LEFT=false;
		isItWrongDirectionTime=IsItWrongDirectionTime();
		GetMaxArrowForWrongDirection();

		StartCoroutine(OnShowingArrows(rotation));
	}

	public void Hide() {
		for (int i = 0; i < arrows.Length; i++) {
			arrows[i].SetActive(false);
		}
	}

	private bool IsItWrongDirectionTime() {
		// A table entry replaces the stored frequency only when the score equals its key, and the
		// value then holds for later scores.
		if (Singleton<Difficulty>.Instance.wrongDirectionFrequency.ContainsKey (GlobalData.score)) {
			GlobalData.wrongDirectionFrequency = Singleton<Difficulty>.Instance.wrongDirectionFrequency [GlobalData.score];
		}
		// Range(1, frequency+1) yields 1..frequency, so a face has flipped arrows one time in
		// frequency: one in 4 at first, one in 2 from score 3.
		return Random.Range (1, GlobalData.wrongDirectionFrequency+1) == 1;
	}

	private void GetMaxArrowForWrongDirection() {
		if (Singleton<Difficulty>.Instance.wrongDirectionMaxArrow.ContainsKey (GlobalData.score)) {
			GlobalData.wrongDirectionMaxArrow = Singleton<Difficulty>.Instance.wrongDirectionMaxArrow [GlobalData.score];
		}
		maxArrowForWrongDirection = Random.Range (1, GlobalData.wrongDirectionMaxArrow+1);
	}

	private IEnumerator OnShowingArrows(Quaternion rotation) {
		//hide other arrows
		for (int i=0; i<Singleton<Manage>.Instance.rootArrowObjects.Length; i++) {
			if (Singleton<Manage>.Instance.rootArrowObjects [i] != this.gameObject) {
				Singleton<Manage>.Instance.rootArrowObjects [i].GetComponent<Arrows> ().Hide ();
			}
		}
		gameObject.transform.localRotation = rotation;
		bool[] excluded = new bool[4];
		for(int i = 0; i < Difficulty.noOfArrow; i++) {
			if(Difficulty.noOfArrow==2) {
				Show2Arrow();
				break;
			}

			int index = GetRandomIndex (excluded);
			excluded[index] = true;

			//Wrong Direction
			if (isItWrongDirectionTime && TrueXTimesOutOfYTimes(maxArrowForWrongDirection,Difficulty.noOfArrow)) {
				ShowArrow (index, false);
			} else {
				ShowArrow (index);
			}
		} 
		yield return null;
	}

	private void TriggerForWrongDirection(GameObject arrow) {
		arrow.GetComponent<Arrow> ().triggerToShowWrongDirection = true;
	}

	private void ShowArrow(int index, bool rightDirection = true) {
		if (!rightDirection) {
			TriggerForWrongDirection (arrows [index]);
		}
		arrows[index].SetActive(true);
	}
		

	private int GetRandomIndex(bool[] excluded) {
		int[] included = { -1, -1, -1, -1 };
		int includedCount = 0;
		for(int i = 0; i < 4; i++) {
			if(!excluded[i]) {
				included[includedCount++] = i;
			}
		}
		// Needs a free index, or Range(0,0) gives 0 and -1 comes back; SetNoOfArrow only sets 2 to
		// 4 arrows.
		int index = Random.Range(0, includedCount);
		return included[index];
	}

	/// <summary>
	/// Always true when x ≥ y. Otherwise true for x of y values: with x=2 and y=3 it is true for 1
	/// and 2.
	/// </summary>
	private bool TrueXTimesOutOfYTimes(int x, int y) {
		if (x >= y) {
			return true; 
		}
		int rand=Random.Range (1, y+1);
		return rand <= x;
	}

	private void Show2Arrow() {
		int rand = Random.Range (0, 4);
		// true means the correct direction, so each of the two arrows flips with chance 1/2,
		// regardless of the rolls made in Show.
		ShowArrow(rand,GetRandomTrueFalse());
		ShowArrow(GetArrow(rand),GetRandomTrueFalse());
	}

	private int GetArrow(int num) {
		int[] selected=new int[2];
		int j=0;
		for (int i=0; i<ignoreArrow.Length; i++) {
			// For num=0, i=0 and i=1 are skipped and i=2 and i=3 add 3 and 2; each num from 0 to 3
			// fills exactly two slots.
			if(num!=ignoreArrow[i] && num!=i) {
				selected[j]=ignoreArrow[i];
				j++;
			}
		}
		return selected[Random.Range (0, 2)];
	}


	private bool GetRandomTrueFalse() {
		int rand = Random.Range (0, 2);
		if (rand == 0) {
			return true;
		} else {
			return false;
		}

	}


	
}
