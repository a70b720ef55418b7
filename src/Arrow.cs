/*
 * Each arrow stores its configured direction in Awake. Every time it is enabled, it restores that
 * direction, resets its model's rotation and applies a one-shot flip if
 * triggerToShowWrongDirection was set. It then raises the Manage flag for the direction it ended
 * with, so a flipped UP arrow sets DOWN.
 */
using UnityEngine;

public class Arrow : MonoBehaviour
{
	public enum ArrowSign {UP,DOWN,LEFT,RIGHT}
	public ArrowSign arrowSign;
	public bool triggerToShowWrongDirection;

	private ArrowSign defaultArrowSign;
	private GameObject modelArrow;

	void Awake ()
	{
		modelArrow = transform.Find ("Model").gameObject;
		defaultArrowSign = arrowSign;
	}

	void OnEnable ()
	{
		arrowSign = defaultArrowSign;
		modelArrow.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		ChangeRotationRandomly ();
		if (arrowSign == ArrowSign.UP)
			Singleton<Manage>.Instance.UP=true;
		if (arrowSign == ArrowSign.DOWN)
			Singleton<Manage>.Instance.DOWN=true;
		if (arrowSign == ArrowSign.LEFT)
			Singleton<Manage>.Instance.LEFT=true;
		if (arrowSign == ArrowSign.RIGHT)
			Singleton<Manage>.Instance.RIGHT=true;
	}

	private void ChangeRotationRandomly ()
	{
		if (triggerToShowWrongDirection) {
			// Cleared on use so the flip lasts for this enable only; the next enable shows the
			// configured direction unless the flag is set again.
			triggerToShowWrongDirection = false;
			modelArrow.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
			if (arrowSign == ArrowSign.UP) {
				arrowSign = ArrowSign.DOWN;
			} else if (arrowSign == ArrowSign.DOWN) {
				arrowSign = ArrowSign.UP;
			} else if (arrowSign == ArrowSign.LEFT) {
				arrowSign = ArrowSign.RIGHT;
			} else if (arrowSign == ArrowSign.RIGHT) {
				arrowSign = ArrowSign.LEFT;
			}
		}
	}


	private void AntiSwipeArrow ()
	{
	}
}
