/*
 * Applies the inspector's fps value as Unity's target frame rate once, in Awake.
 */
using UnityEngine;

public class FPSHandler : MonoBehaviour 
{
	public static float currentFps = 0;
	float deltaTime = 0;

	public int fps = 60;

	void Awake()
	{		
		Application.targetFrameRate = fps;
	}
}
