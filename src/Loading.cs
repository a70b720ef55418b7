using UnityEngine;

/// <summary>
/// To show a rotating wheel for loading
/// </summary>
public class Loading : MonoBehaviour {
	/// <summary>
	/// On each frame, rotate the wheel
	/// </summary>
	void Update () {
		// 100 degrees per second, independent of frame rate.
		transform.Rotate(Vector3.forward * 100 * Time.deltaTime, Space.World);
	}
}
