using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

/// <summary>
/// Receives games and loads the Scroll snap view
/// </summary>
public class MoreGames : MonoBehaviour {
	/// <summary>
	/// Game list
	/// </summary>
	List<GameObject> gamesList = new List<GameObject>();
	/// <summary>
	/// Scroll rect snap instance
	/// </summary>
	public ScrollRectSnap scrollRectSnap;
	/// <summary>
	/// View instance
	/// </summary>
	public GameObject slideView;
	/// <summary>
	/// Game cell instance
	/// </summary>
	public GameObject cell;
	/// <summary>
	/// Build id of this game
	/// </summary>
	public const string BUILD_ID = "com.ralvetro.swiperoo";

	/// <summary>
	/// On start
	/// </summary>
	void Start () {
		// Report the screen to analytics
		CAnalytics.Report (CAnalytics.MORE_GAME_SCENE);
		// Parse the JSON string acquired from the cached file
		ParseJSON(JSONService.GetJSONFromCache(), success => {
			// If succeeded, set view gameObject through scroll rect snap
			if(success) {
				// Init reads items[1], so at least two cells must have been created.
				scrollRectSnap.Init();
			}
		});
	}

	/// <summary>
	/// Parses the JSON and render each cell
	/// </summary>
	/// <param name="jsonString">JSON</param>
	/// <param name="success">If successful</param>
	void ParseJSON(string jsonString, Action<bool> success) {
		// A game whose id equals BUILD_ID is left out, so this game never lists itself.
		JSONNode moreGames = JSON.Parse(jsonString)["moreGames"];
		for(int i = 0; i < moreGames.Count; i++) {
			string gameId = moreGames[i][1];
			if(gameId != BUILD_ID) {
				string url = JSONService.GetURL(moreGames[i]);
				string imageName = moreGames[i][2];
				CreateItem(url, imageName);
			}
			// Success is reported on the last index, and only once two cells exist for Init to read;
			// an empty list never calls success, so Init is not run.
			if(i == moreGames.Count-1) {
				success(gamesList.Count > 1);
			}
		}
	}

	/// <summary>
	/// Create cell
	/// </summary>
	/// <param name="url">App URL</param>
	/// <param name="imageName">Image name</param>
	void CreateItem(string url, string imageName) {
		GameObject go = Instantiate(cell);
		// Parented with the transform setter, so the world position kept from instantiation is
		// overwritten by the localPosition on the next line.
		go.transform.parent = slideView.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		go.GetComponent<GamesCell>().url = url;
		GetImage(imageName, texture => {
			// Runs synchronously, because GetImage invokes the callback immediately.
			go.transform.Find("ImageView").gameObject.GetComponent<RawImage>().texture = texture;
			go.transform.Find("ImageView").gameObject.SetActive(true);
		});
		gamesList.Add(go);
	}

	/// <summary>
	/// Load image from local file
	/// </summary>
	/// <param name="imageName">Image name</param>
	/// <param name="image">Image file</param>
	void GetImage(string imageName, Action<Texture2D> image) {
		image(JSONService.LoadImage(imageName + ".png"));
	}
}
