/*
 * Static coroutine helpers that tween a GameObject's local position, local scale or rotation, or a
 * sprite, particle, text or image alpha, from its value at start toward a target. The class also
 * has a continuous spin, a per-call turn away from a target and a noise-based shake. Each tween
 * adds frame time divided by duration to a progress value and yields once per frame, so it must
 * run through StartCoroutine on some MonoBehaviour. ContextMenu, ScoreManager and Tutorial chain
 * these tweens, starting the next one after a Wait that matches the previous duration.
 */
using UnityEngine;
using System.Collections;

public class Action : MonoBehaviour {

	/// <summary>
	/// Progress grows by Time.fixedDeltaTime on each yielded frame. With a fixed step of 0.02 and a
	/// duration of 0.2, that takes ten frames.
	/// </summary>
	public static IEnumerator MoveWithFixedTime (GameObject gameObject, Vector3 position, float duration)
	{
		Vector3 startPosition = gameObject.transform.localPosition; 
		float t = 0.0f; 
		while(t < 1.0) { 
			t += Time.fixedDeltaTime / duration;
			gameObject.transform.localPosition = Vector3.Lerp(startPosition, position, t); // Position 
			yield return null;
		}
	}
		
	/// <summary>
	/// Works in local position, so the target is in the parent's space. A Vector2 argument becomes
	/// a Vector3 with z set to 0.
	/// </summary>
	public static IEnumerator Move (GameObject gameObject, Vector3 position, float duration)
	{
		Vector3 startPosition = gameObject.transform.localPosition; 
		float t = 0.0f; 
		while(t < 1.0) { 
			// Vector3.Lerp clamps t to 1, so an overshoot on the last frame still lands exactly on
			// position. For example, a duration of 0.2 with 0.05 s frames reaches t 1.0 on about
			// the fourth frame. A duration of 0 makes the step infinite and jumps straight to the
			// target.
			t += Time.deltaTime / duration;
			gameObject.transform.localPosition = Vector3.Lerp(startPosition, position, t); // Position 
			yield return null;
		}
	}
	
	/// <summary>
	/// The start alpha is read once. Each step writes white at the lerped alpha, so any earlier
	/// tint is replaced.
	/// </summary>
	public static IEnumerator FadeTo(GameObject obj, float aValue, float aTime)
	{
	    float alpha = obj.GetComponent<SpriteRenderer> ().color.a;
	    // The last step where t is still below 1 ends the loop, so the target alpha is set after it.
	    for (float t = 0.0f; t < 1.0f; t += Time.deltaTime/aTime)
	    {
	        Color newColor = new Color(1,1,1,Mathf.Lerp(alpha,aValue,t));
	        obj.GetComponent<SpriteRenderer>().color = newColor;
	        yield return null;
	    }
	    obj.GetComponent<SpriteRenderer>().color = new Color(1,1,1,aValue);
	}
	
	/// <summary>
	/// Writes startColor, which affects particles emitted from now on. As with the sprite version,
	/// the colour is set to white.
	/// </summary>
	public static IEnumerator FadeTo(ParticleSystem obj, float aValue, float aTime)
	{
	    float alpha = obj.startColor.a;
	    for (float t = 0.0f; t < 1.0f; t += Time.deltaTime/aTime)
	    {
	        obj.startColor = new Color(1,1,1,Mathf.Lerp(alpha,aValue,t));
	        yield return null;
	    }
	    obj.startColor = new Color(1,1,1,aValue);
	}
	
	/// <summary>
	/// Unlike the sprite and particle versions, this keeps the text's current RGB and changes only
	/// alpha.
	/// </summary>
	public static IEnumerator FadeTo(UnityEngine.UI.Text text, float aValue, float duration)
	{
	    float alpha = text.color.a;
	    for (float t = 0.0f; t < 1.0f; t += Time.deltaTime/duration)
	    {
	        text.color = new Color(text.color.r,text.color.g,text.color.b,Mathf.Lerp(alpha,aValue,t));
	        yield return null;
	    }
	    text.color = new Color(text.color.r,text.color.g,text.color.b,aValue);
	}
	
	/// <summary>
	/// Keeps the image's RGB. HidePanel uses it to fade the overlay to 0 over 0.2 s.
	/// </summary>
	public static IEnumerator FadeTo(UnityEngine.UI.Image image, float aValue, float duration)
	{
	    float alpha = image.color.a;
	    for (float t = 0.0f; t < 1.0f; t += Time.deltaTime/duration)
	    {
	        image.color = new Color(image.color.r, image.color.g, image.color.b, Mathf.Lerp(alpha, aValue,t));
	        yield return null;
	    }
	    image.color = new Color(image.color.r, image.color.g, image.color.b, aValue);
	}
	
	/// <summary>
	/// A Vector2 argument converts to a Vector3 with z of 0, and z is lerped along with x and y.
	/// </summary>
	public static IEnumerator ZoomTo (GameObject gameObject, Vector3 scale, float duration)
	{
		Vector3 startScale = gameObject.transform.localScale; 
		float t = 0.0f; 
		while(t < 1.0) { 
			t += Time.deltaTime / duration;
			gameObject.transform.localScale = Vector3.Lerp(startScale, scale, t);
			yield return null;
		}
	}
	
	/// <summary>
	/// This is not a coroutine. Each call turns obj only part of the way, by a Slerp factor of
	/// deltaTime*8 (about 0.13 at 60 fps), so it must be called every frame to settle. The look
	/// direction points from target to obj with world forward as up. The x and y quaternion parts
	/// are zeroed, keeping only the turn about z.
	/// </summary>
	public static void RotateAgainstTarget(GameObject obj, GameObject target)
	{
		Quaternion newRotation = Quaternion.LookRotation (obj.transform.position - target.transform.position, Vector3.forward);
		newRotation.x = 0.0f;
		newRotation.y = 0.0f;
		obj.transform.rotation = Quaternion.Slerp(obj.transform.rotation,  newRotation, Time.deltaTime * 8.0f);
	}
	
	/// <summary>
	/// The target is absolute Euler angles applied to world rotation. Slerp takes the shorter arc
	/// between the start and the target.
	/// </summary>
	public static IEnumerator RotateTo(GameObject obj, Vector3 target, float duration)
    {
        Quaternion startRotation = obj.transform.rotation;
        Quaternion targetRotation = Quaternion.Euler(target);
        float t = 0.0f;
        while(t < 1.0f)
        {
            t += Time.deltaTime/duration;
            obj.transform.rotation = Quaternion.Slerp(startRotation, targetRotation, t);
            yield return null;
        }
    }
	
	public static IEnumerator RotateTo(GameObject obj, Quaternion target, float duration)
    {
        Quaternion startRotation = obj.transform.rotation;
        float t = 0.0f;
        while(t < 1.0f)
        {
            t += Time.deltaTime/duration;
            obj.transform.rotation = Quaternion.Slerp(startRotation, target, t);
            yield return null;
        }
    }
	
	public static IEnumerator RotateBy(GameObject obj, Vector3 target, float duration)
    {
        Quaternion startRotation = obj.transform.rotation;
        // Turns by target's Euler degrees from the start rotation.
        Quaternion targetRotation = startRotation * Quaternion.Euler(target);
        float t = 0.0f;
        while(t < 1.0f)
        {
            t += Time.deltaTime/duration;
            obj.transform.rotation = Quaternion.Slerp(startRotation, targetRotation, t);
            yield return null;
        }
    }
	
	/// <summary>
	/// Never finishes on its own. It spins speed degrees per second about rotateDirection in local
	/// space until the host stops the coroutine.
	/// </summary>
	public static IEnumerator RotateAlways(GameObject g, Vector3 rotateDirection, float speed)
	{
		while (true) 
		{
			g.transform.Rotate (rotateDirection, speed * Time.deltaTime);
			yield return true;
		}
    }
	
	public static IEnumerator DoShake(GameObject g, float duration, float magnitude, float shakingSpeed)
	{
		float elapsed = 0.0f;
		Vector3 originalCamPos = g.transform.localPosition;
		// A random offset makes each shake read a different stretch of the noise.
		float randomStart = Random.Range(-1000.0f, 1000.0f);
		
		while (elapsed < duration) 
		{	
			// Uses scaled frame time, so the shake stalls while Time.timeScale is 0.
			elapsed += Time.deltaTime;		
			
			float percentComplete = elapsed / duration;			
			// Full strength for the first half, then a linear fade. At 75% complete, 2*0.75-1 =
			// 0.5, so damper is 0.5; at 100% it is 0.
			float damper = 1.0f - Mathf.Clamp(2.0f * percentComplete - 1.0f, 0.0f, 1.0f);
			
			// map noise to [-1, 1]
			float alpha = randomStart + shakingSpeed * percentComplete;
			// shakingSpeed sets how far along the noise the whole shake travels, so larger values
			// jitter faster.
			float x = Util.Noise.GetNoise(alpha, 0, 0) * 2.0f - 1.0f;
			float y = Util.Noise.GetNoise(0, alpha, 0) * 2.0f - 1.0f;
			
			x *= magnitude * damper;
			y *= magnitude * damper;
			
			// Only x and y shake; z keeps its original value.
			g.transform.localPosition = new Vector3(originalCamPos.x + x, originalCamPos.y + y, originalCamPos.z);
			
			yield return null;
		}
		
		// Snaps back to the original position, whatever the duration.
		g.transform.localPosition = originalCamPos;
		yield return null;
	}
}
