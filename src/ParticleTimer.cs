using UnityEngine;

/// <summary>
/// Particle timer before destroy
/// </summary>
public class ParticleTimer : MonoBehaviour {
	/// <summary>
	/// Duration of the particle effect.
	/// </summary>
	public int duration = 5;

	/// <summary>
	/// On start of particle for a given duration
	/// </summary>
	void Start () {
		// Destroys the object after the set number of seconds, counting from Start.
		Destroy(gameObject, duration);
	}
}
