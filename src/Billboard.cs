/*
 * Turns the object toward the main camera every frame, passing world down as its up hint.
 */
using UnityEngine;

public class Billboard : MonoBehaviour 
{
	void Update () 
	{
		transform.LookAt (Camera.main.transform.position, -Vector3.up);
	}
}
