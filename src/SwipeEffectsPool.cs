using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Object pool of swipe effects
/// </summary>
public class SwipeEffectsPool : MonoBehaviour {

	/// <summary>
	/// Object pool of SwipeEffectPool
	/// </summary>
	public static SwipeEffectsPool Instance;

	/// <summary>
	/// Holder of all effects
	/// </summary>
	public GameObject rootObj;

	/// <summary>
	/// Swipe effect instance
	/// </summary>
	public GameObject arrowEffect;
	/// <summary>
	/// Initial number of object, i.e minimum pool count.
	/// </summary>
	public int minPoolObject;
	/// <summary>
	/// List of arrow effects.
	/// </summary>
	public List<GameObject> arrowEffectsList;
	/// <summary>
	/// Whether pool can increase in size
	/// </summary>
	public bool willGrow = true;

	/// <summary>
	/// On Instantiation
	/// </summary>
	void Awake()
	{
		// The first pool becomes Instance; a later one still builds its own objects but
		// GetPooledObject calls from elsewhere never reach it.
		if(Instance == null) {
			Instance = this;
		}
		arrowEffectsList = new List<GameObject>();
		// Initialize given no of effects
		for (int i = 0; i < minPoolObject; i++)
		{
			GameObject obj = Instantiate(arrowEffect);
			obj.transform.parent = rootObj.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.rotation = Quaternion.Euler(Vector3.zero);
			// Scale starts at zero, so the effect prefab is expected to animate its own scale when
			// it is activated.
			obj.transform.localScale = Vector3.zero;
			arrowEffectsList.Add(obj);
			obj.SetActive(false);
		}
	}

	/// <summary>
	/// Get the pooled object
	/// </summary>
	/// <returns>Effect object</returns>
	public GameObject GetPooledObject()
	{
		// Loop through the effect pool
		for (int i = 0; i < arrowEffectsList.Count; i++)
		{
			// Check if inactive    
			if (!arrowEffectsList[i].activeSelf)
			{
				// This returns the object still inactive; the caller must activate it, or the next
				// call hands out the same object again.
				return arrowEffectsList[i];
			}
		}
		// If can grow, instantiate new object
		if (willGrow)
		{
			GameObject obj = Instantiate(arrowEffect);
			obj.transform.parent = rootObj.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.rotation = Quaternion.Euler(Vector3.zero);
			obj.transform.localScale = Vector3.zero;
			// A new object is added to the list while active, so it counts as in use until it
			// disables itself.
			arrowEffectsList.Add(obj);
			return obj;
		}
		return null;
	}
}
