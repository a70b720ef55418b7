/*
 * Loops a hand-and-arrow swipe hint while its object is active. OnEnable sets the static
 * isInTutorial flag and starts ShowHandAnimation. Each cycle, that loop picks two directions from
 * Manage's UP, DOWN, LEFT and RIGHT flags and animates the hand toward each in turn. OnDisable
 * stops every coroutine started here and hides the hint. IsNeedToShowTutorial reports, through
 * PlayerPrefs, whether the hint has ever been shown.
 */
using System.Collections;
using UnityEngine;

public class Tutorial : MonoBehaviour {
	public enum Direction
	{
		UP,
		DOWN,
		LEFT,
		RIGHT,
	}
	
	public Direction[] directions = new Direction[2];
	public GameObject hand;
	public GameObject arrow;
	public Vector2 handScale;
	public Transform handT;
	public static bool isInTutorial;
	
	void OnEnable()
	{
		isInTutorial = true;
		StartCoroutine(ShowHandAnimation());
	}

	private IEnumerator ShowHandAnimation()
	{
		hand.SetActive(true);
		arrow.SetActive(true);
		
		while(true)
		{
			CheckAvailableArrows();
			MoveToDirection(directions[0]);
			yield return Wait.ONE_SECOND;
			// The hand returns to the origin before the next stroke. Each stroke gets one second,
			// and the move itself takes 0.7 s.
			hand.transform.localPosition = Vector2.zero;
			MoveToDirection(directions[1]);
			yield return Wait.ONE_SECOND;
			hand.transform.localPosition = Vector2.zero;
		}
	}
	
	public void CheckAvailableArrows()
	{
		int counter = 0;
		try
		{		
			// Each flag set without its opposite adds the opposite hint. With only UP set, the
			// hint is DOWN.
			if(Singleton<Manage>.Instance.UP && !Singleton<Manage>.Instance.DOWN)
			{
				directions[counter] = Tutorial.Direction.DOWN;
				counter++;
			}
			
			if(Singleton<Manage>.Instance.DOWN && !Singleton<Manage>.Instance.UP)
			{
				directions[counter] = Tutorial.Direction.UP;
				counter++;
			}
			
			if(Singleton<Manage>.Instance.LEFT && !Singleton<Manage>.Instance.RIGHT)
			{
				directions[counter] = Tutorial.Direction.RIGHT;
				counter++;
			}
			
			
			if(Singleton<Manage>.Instance.RIGHT && !Singleton<Manage>.Instance.LEFT)
			{
				directions[counter] = Tutorial.Direction.LEFT;
				counter++;
			}
			
			// With no match, the array keeps its earlier values. With one match, the second slot
			// copies the first, so both strokes show it.
			if(counter == 1)
			{
				directions[1] = directions[0];
			}
			
			Debug.Log(counter);
		}
		catch
		{
			// Any exception while checking falls back to repeating the first direction.
			directions[1] = directions[0];
		}
	}
	
	private void MoveToDirection(Direction direction)
	{
		// Up and down start wherever the hand is and change its scale while it moves. Left and
		// right first place it at y -46.2 and slide it 265 units sideways. The arrow turns 0, 180,
		// 90 or -90 degrees about z to match.
		if(direction == Tutorial.Direction.UP)
		{
			hand.transform.localScale = new Vector2(1, 1);
			StartCoroutine(Action.ZoomTo(hand, new Vector2(0.7f, 0.7f), 0.7f));
			StartCoroutine(DoMove(new Vector2(0, 255), new Vector3(0, 0, 0)));
		}
		else if(direction == Tutorial.Direction.DOWN)
		{
			hand.transform.localScale = new Vector2(1, 1);
			StartCoroutine(Action.ZoomTo(hand, handScale, 0.7f));
			StartCoroutine(DoMove(new Vector2(0, -290), new Vector3(0,  0, 180)));
		}
		else if(direction == Tutorial.Direction.LEFT)
		{
			hand.transform.localScale = new Vector2(1, 1);
			hand.transform.localPosition = new Vector2(0, -46.2f);
			StartCoroutine(DoMove(new Vector2(-265, -46.2f), new Vector3(0,  0, 90)));
		}
		else if(direction == Tutorial.Direction.RIGHT)
		{
			hand.transform.localScale = new Vector2(1, 1);
			hand.transform.localPosition = new Vector2(0, -46.2f);
			StartCoroutine(DoMove(new Vector2(265, -46.2f), new Vector3(0,  0, -90)));
		}
	}
	
	private IEnumerator DoMove(Vector2 handPosition, Vector3 arrowRotation)
	{
		StartCoroutine(Action.Move(hand.gameObject, handPosition, 0.7f));
		arrow.gameObject.transform.localRotation = Quaternion.Euler(arrowRotation);
		StartCoroutine(ShowEffect());
		
		yield return null;
	}
	
	private IEnumerator ShowEffect()
	{
		// The arrow collapses to zero height, waits 0.3 s, then grows to a height of 1.2 over 0.3
		// s.
		arrow.gameObject.transform.localScale = new Vector2(1, 0);
		yield return Wait.POINT_THREE_SECOND;
		StartCoroutine(Action.ZoomTo(arrow, new Vector2(1, 1.2f), 0.3f));
	}
	
	void OnDisable()
	{
		// Also stops the Action tweens started from this component, since they run on it.
		StopAllCoroutines();
		hand.SetActive(false);
		arrow.SetActive(false);
		hand.transform.localPosition = new Vector3(0, -50, 0);
	}
	
	public static bool IsNeedToShowTutorial()
	{
		// Returns true only while the key is unset, then sets it, so the hint shows once per saved
		// preferences.
		int isNeedToShowTut = PlayerPrefs.GetInt("isNeedToSHowTut");
		if(isNeedToShowTut == 0)
		{
			PlayerPrefs.SetInt("isNeedToSHowTut", 1);
			return true;
		}
		
		return false;
	}
}
