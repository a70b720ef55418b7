/*
 * Spins the object about z at 200 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour 
{
	void Update () 
	{
		transform.Rotate(new Vector3(0,0,200) * Time.deltaTime);
	}
}
