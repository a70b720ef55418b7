using UnityEngine;

/// <summary>
/// Fades the screen out before Navigation loads a level and back in once it has loaded. Nothing is
/// drawn here: alpha is the cover's opacity, 0 clear and 1 black.
/// </summary>
public class Fading : MonoBehaviour
{
	public float fadeSpeed = 2f;
	public float alpha;

	private int fadeDirection = -1;

	void Update()
	{
		alpha = Mathf.Clamp01(alpha + fadeDirection * fadeSpeed * Time.deltaTime);
	}

	/// <summary>
	/// Starts a fade out (1) or in (-1) and returns how many seconds it takes.
	/// </summary>
	public float BeginFade(int direction)
	{
		fadeDirection = direction;
		return 1f / fadeSpeed;
	}

	void OnLevelWasLoaded()
	{
		BeginFade(-1);
	}
}
