using UnityEngine;
using System.Linq;

/// <summary>
/// Helper for custom behaviours
/// </summary>
public class CBehaviour {
	/// <summary>
	/// Finds all the game objects in child with tag
	/// </summary>
	/// <returns>GameObject array fetched from child</returns>
	/// <param name="parentGameObject">Parent game object</param>
	/// <param name="tag">Tag</param>
	public static GameObject[] FindGameObjectsWithTagInChild (GameObject parentGameObject, string tag) {
		// Only the first level is searched; grandchildren are not included.
		return (from Transform c in parentGameObject.transform where c.gameObject.tag == tag select c.gameObject).ToArray ();
	}
}
