using UnityEngine;

/// <summary>
/// Swipe Gesture used to predict the swipe direction
/// </summary>
public class SwipeGesture : MonoBehaviour {
	/// <summary>
	/// Action on swipe
	/// </summary>
	public delegate void Swipe(string swipeDirection, Vector3 swipeRotation, Vector3 
		playerRotateDirection);
	
	/// <summary>
	/// Event for swipe gesture
	/// </summary>
	public static event Swipe OnSwipe;
	
	private Vector3 startPosition;
	private Vector3 endPosition;
	/// <summary>
	/// Minimum distance of a swipe
	/// </summary>
	private float MIN_DISTANCE = 10.0f;
	/// <summary>
	/// Maximum angle range of a swipe direction
	/// </summary>
	private float MAX_RANGE = 45.0f;
	private Vector2 dirX = new Vector2(1.0f, 0.0f);
	private Vector2 dirY = new Vector2(0.0f, 1.0f);

	/// <summary>
	/// At every frame
	/// </summary>
	private void Update() {
		// With no subscribers, input is not read at all, so a press in that state leaves no start
		// position.
		if(OnSwipe == null) {
			return;
		}
		// On mouse button down
		if(Input.GetMouseButtonDown(0)) {
			// Record starting position
			TimeLoader.CURRENT_MIN_TIME = TimeLoader.MAX_MIN_TIME;
			// While a finger is down, the timer minimum is raised to its maximum; Control restores
			// the default on release.
			startPosition = Input.mousePosition;
		}
		// If released
		if(Input.GetMouseButtonUp(0)) {
			// Record ending position
			endPosition = Input.mousePosition;
			DoSwipe();
		}
	}
	
	/// <summary>
	/// On swipe checks for angle and triggers respectively
	/// </summary>
	private void DoSwipe() {
		// If distance traveled is > min_distance
		if(Vector3.Distance(startPosition, endPosition) > MIN_DISTANCE) {
			// Normalize direction
			Vector3 swipe = endPosition - startPosition;
			// After normalising, the dot products below equal cosines, so Acos gives angles from 0
			// to 180 degrees.
			swipe.Normalize();
			// Angle between current swipe and right swipe
			float angleX = Mathf.Acos(Vector2.Dot(swipe, dirX)) * Mathf.Rad2Deg;
			// Angle between current swipe and up swipe
			float angleY = Mathf.Acos(Vector2.Dot(swipe, dirY)) * Mathf.Rad2Deg;
			// If angleX < Max_range, swipe is right
			if(angleX < MAX_RANGE) {
				// Right is tested first; a diagonal at exactly 45 degrees matches no branch
				// because each test uses a strict less-than.
				OnSwipe("right", new Vector3(0, 0, -90f), new Vector3(0, 0, -90f));
				// Else if 180-angleX < Max_range, swipe is left
			} else if(180 - angleX < MAX_RANGE) {
				OnSwipe("left", new Vector3(0, 0, 90f), new Vector3(0, 0, 90f));
				// Else if angleY < Max_range, swipe is up
			} else if(angleY < MAX_RANGE) {
				// For up and down, the rotation passed to the camera and the rotation passed to
				// the effect differ.
				OnSwipe("up", new Vector3(90f, 0, 0), new Vector3(0, 0, 0));
				// Else if 180-angleY < Max_range, swipe is down
			} else if(180 - angleY < MAX_RANGE) {
				OnSwipe("down", new Vector3(-90f, 0, 0), new Vector3(0, 0, 180f));
			}
		}
	}
}
