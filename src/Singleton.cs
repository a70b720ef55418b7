using UnityEngine;

/// <summary>
/// The live component of type T in the loaded scene. The cached one is looked up again once it is
/// destroyed, so a reloaded scene's copy takes over.
/// </summary>
public static class Singleton<T> where T : Object
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)Object.FindObjectOfType(typeof(T));
			}
			return instance;
		}
	}
}
