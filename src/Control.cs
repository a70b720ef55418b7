using UnityEngine;
using System.Collections;

/// <summary>
/// Control of Swipeness
/// </summary>
public class Control : MonoBehaviour {
	/// <summary>
	/// Image of Swipe direction
	/// </summary>
	public GameObject swipeToDir;

	/// <summary>
	/// Score display
	/// </summary>
	public GameObject scoreText;
	
	/// <summary>
	/// On enabling of object
	/// </summary>
	private void OnEnable() {
		// Subscribing on enable and unsubscribing on disable keeps the static event from holding a
		// disabled or destroyed Control, which would otherwise still receive swipes.
		SwipeGesture.OnSwipe += OnSwipe;
	}

	/// <summary>
	/// On disabling of object
	/// </summary>
	private void OnDisable() {
		SwipeGesture.OnSwipe -= OnSwipe;
	}

	/// <summary>
	/// On swiping, this happens
	/// </summary>
	/// <param name="swipeDirection">Swipe direction</param>
	/// <param name="swipeRotation">Swipe rotation</param>
	/// <param name="playerRotation">Player rotation</param>
	private void OnSwipe(string swipeDirection, Vector3 swipeRotation, 
		Vector3 playerRotation) {
		// Any swipe, even one ignored while paused, restores the default minimum time that a
		// touch-down raised to the maximum.
		TimeLoader.CURRENT_MIN_TIME = TimeLoader.DEFAULT_MIN_TIME;
		if(!GlobalData.isInPause) {
			// Set before the gameplay check, so a swipe outside gameplay still counts as the first
			// swipe.
			Singleton<Manage>.Instance.isFirstSwiped = true;
			// If in game play
			if(GlobalData.isInGamePlay) {
				SoundManager.PlaySound(Singleton<SoundManager>.Instance.swipe);
				// If swipe is right, else if wrong swipe
				if((swipeDirection == "up" && !Singleton<Manage>.Instance.UP) ||
					(swipeDirection == "down" && !Singleton<Manage>.Instance.DOWN) ||
					(swipeDirection == "left" && !Singleton<Manage>.Instance.LEFT) ||
					(swipeDirection == "right" && !Singleton<Manage>.Instance.RIGHT &&
						!Difficulty.isExecuted)) {
				// Hide tutorial
					Singleton<Manage>.Instance.tutorial.SetActive(false);
					// Unlike the other three, a "right" swipe counts as valid only while
					// Difficulty.isExecuted is false, and the camera rotates only in that case.
					if(!Difficulty.isExecuted) {
						// Rotate swipe direction indicator accordingly
						Singleton<Manage>.Instance.cameraManager.RotateTo(swipeRotation);
					}
					// On non-tutorial mode, effects of swipes
					if(!Tutorial.isInTutorial) {
						// Instantiate effect at appropriate swipe direction
						GameObject e = SwipeEffectsPool.Instance.GetPooledObject();
						// The pool returns null when it is full and cannot grow, so the effect is
						// skipped instead of failing.
						if(e != null) {
							e.transform.localRotation = Quaternion.Euler(playerRotation);
							e.SetActive(true);
						}
					}
					ChangeState(playerRotation);
				} else {
					// On non-tutorial mode, notify game over message
					if(!Tutorial.isInTutorial) {
						// In tutorial mode a wrong swipe does nothing, so beginners cannot lose
						// the round.
						Singleton<Manage>.Instance.ouchImage.sprite = Singleton<Manage>.Instance.wrongSwipeSprite;
						Singleton<Manage>.Instance.ouch.SetActive(true);
						ScoreManager.Instance.score.text = Localize.Instance.GetTextValue(Localize.
							GetMemberName(() => Messages.ouch));
						ScoreManager.Instance.score.gameObject.transform.localScale = 
							new Vector2(1,1);
						swipeToDir.SetActive(false);
						// Instantiate effect at point of swipe
						GameObject s = SwipeEffectsPool.Instance.GetPooledObject();
						if(s != null) {
							s.transform.localRotation = Quaternion.Euler(playerRotation);
							s.SetActive(true);
						}
						// Game over runs as a coroutine on this component, so disabling this
						// object stops it.
						StartCoroutine(Singleton<Manage>.Instance.GameOver());
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Change the state after a valid swipe
	/// </summary>
	/// <param name="playerRotation">Player rotation</param>
	public void ChangeState(Vector3 playerRotation) {
		Cube.Instance.ChangeColor();
		// Reset the time out timeLoader
		Singleton<Manage>.Instance.timeLoader.fillAmount = 1f;
		// Increase score
		StartCoroutine(ScoreManager.Instance.IncreaseScore());
		// Set the next swipe to be highlighted
		Difficulty.SetNoOfArrow();
		// The tutorial highlight stays hidden for one second after a valid swipe and then
		// reappears.
		if(Tutorial.isInTutorial) {
			StartCoroutine(ActiveTut());
		}
		// Resets the timer floor again, because ChangeState can be called without a swipe.
		TimeLoader.CURRENT_MIN_TIME = TimeLoader.DEFAULT_MIN_TIME;
	}
	
	/// <summary>
	/// Highlight of the tutorial
	/// </summary>
	IEnumerator ActiveTut() {
		// Wait for 1 second
		yield return Wait.ONE_SECOND;
		// If still in tutorial, show next highlight
		if(Tutorial.isInTutorial) {
			// Checked again after the wait because the tutorial may have ended during that second.
			Singleton<Manage>.Instance.tutorial.SetActive(true);
		}
	}
}
