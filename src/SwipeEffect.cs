/*
 * Plays a swipe flash on enable. The image is made opaque, then stretched vertically and back.
 * Unless the game is over, it is then faded out, collapsed and deactivated. Disabling resets local
 * position and rotation, so the next enable starts from the origin.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SwipeEffect : MonoBehaviour 
{
	public Image image;
	public GameObject wrongSwipe;
	public float speed = 5;
	
	void OnEnable()
	{		
		StartCoroutine (ShowEffect ());
	}

	void OnDisable()
	{
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.Euler (Vector3.zero);
	}

	IEnumerator ShowEffect()
	{
		image.color = Colors.RGBA (255, 255, 255, 255);

		StartCoroutine (Action
			.ZoomTo (this.gameObject, new Vector2 (1, 1.2f), 0.2f));

		yield return Wait.POINT_TWO_SECOND;

		StartCoroutine (Action
			.ZoomTo (this.gameObject, new Vector2 (1, 1), 0.2f));

		// On game over the effect stays visible instead of hiding itself.
		if (!GlobalData.isGameOver) 
		{
			StartCoroutine (Action
				.FadeTo (image, 0f, 0.2f));

			yield return Wait.POINT_TWO_SECOND;

			this.gameObject.transform.localScale = new Vector2 (1, 0);
			this.gameObject.SetActive (false);
		}
	}
}
