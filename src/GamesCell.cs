using UnityEngine;

/// <summary>
/// Games cell which contains data of the game
/// </summary>
public class GamesCell : MonoBehaviour {
	/// <summary>
	/// URL of the game on the store
	/// </summary>
	public string url;
}
