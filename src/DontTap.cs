using UnityEngine;
using System.Collections;

/// <summary>
/// Don't tap message script
/// </summary>
public class DontTap : MonoBehaviour {
	/// <summary>
	/// On enable
	/// </summary>
	void OnEnable () {
		// Restarted each time the object is enabled; OnDisable stops it, so coroutines never
		// stack.
		StartCoroutine(ZoomAnimate());
	}

	/// <summary>
	/// On disable
	/// </summary>
	void OnDisable () {
		StopAllCoroutines();
	}

	/// <summary>
	/// Animate the message in zoom in and out
	/// </summary>
	IEnumerator ZoomAnimate () {
		// While true
		while (true) {
			// Zoom in for 0.1 seconds
			StartCoroutine(Action.ZoomTo(gameObject, new Vector2(
				1.4f, 1.4f), 0.1f));
			yield return Wait.POINT_ONE_SECOND;
			// Then zoom out for 0.1 seconds
			StartCoroutine(Action.ZoomTo(gameObject, new Vector2(
				1.0f, 1.0f), 0.1f));
			// The next zoom-in begins once the zoom-out has finished.
			yield return Wait.POINT_ONE_SECOND;
		}
	}
}
