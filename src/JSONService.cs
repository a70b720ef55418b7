using UnityEngine;
using System.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

/// <summary>
/// JSON service to cache and retrieve data offline or update
/// data online.
/// </summary>
public class JSONService : MonoBehaviour {
	/// <summary>
	/// Instance of JSON Service
	/// </summary>
	public static JSONService Instance;

	/// <summary>
	/// JSON to store games in
	/// </summary>
	string json = string.Empty;
	/// <summary>
	/// List of image bytes
	/// </summary>
	List<byte[]> imageByteList = new List<byte[]>();
	/// <summary>
	/// List of image bytes names
	/// </summary>
	List<string> imageNameList = new List<string>();
	/// <summary>
	/// Whether has updated or not
	/// </summary>
	public static bool hasUpdated;
	/// <summary>
	/// Progress counter
	/// </summary>
	int progress;

	/// <summary>
	/// On Instantiation
	/// </summary>
	void Awake () {
		// Only the first instance survives scene loads; duplicates from reloading the scene are
		// destroyed.
		if(Instance == null) {
			Instance = this;
			DontDestroyOnLoad(gameObject);
		} else {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// On start
	/// </summary>
	void Start() {
		// Static flag, so the update runs at most once per app session.
		if(!hasUpdated) {
			UpdateJSON(updated => {
				hasUpdated = true;
				for(int i = 0; i < imageByteList.Count; i++) {
					Save(imageByteList[i], imageNameList[i]);
				}
				Save("games.json", json);
			});
		}
	}

	/// <summary>
	/// Update existing JSON with remote if available
	/// </summary>
	/// <param name="updated">Action if updated or not</param>
	void UpdateJSON(Action<bool> updated) {
		// On first launch, the bundled JSON and images are used, so the cache is filled without a
		// network request.
		if(PlayerPrefs.GetInt("FirstTimeMoreGames") == 0) {
			json = Resources.Load("_MoreGames/games").ToString();
			JSONNode swiperooData = JSON.Parse(json)["moreGames"];
			for(int i = 0; i < swiperooData.Count; i++) {
				// Each entry is read by position: index 1 is the game id, 2 the image name, 3 the
				// store URL.
				string imageName = swiperooData[i][2];
				StartCoroutine(DownloadImage(imageName, done => {
					if(done) {
						progress++;
						// Files are saved only once every image has succeeded; a single failed
						// download means nothing is written this session.
						if(progress == swiperooData.Count) {
							updated(true);
							// Set only after every bundled image has loaded, so an interrupted
							// first run repeats the local load.
							PlayerPrefs.SetInt("FirstTimeMoreGames", 1);
						}
					}
				}));
			}
		} else {
			StartCoroutine(GetJSONFromRemote(jsonData => {
				json = jsonData;
				// An empty response leaves the previous cache untouched.
				if(json != string.Empty) {
					JSONNode swiperooData = JSON.Parse(json)["moreGames"];
					for(int i = 0; i < swiperooData.Count; i++) {
						string imageName = swiperooData[i][2];
						StartCoroutine(DownloadImage(imageName, done => {
							if(done) {
								progress++;
								if(progress == swiperooData.Count) {
									updated(true);
								}
							}
						}));
					}
				}
			}));
		}
	}

	/// <summary>
	/// Downloads the image from URL
	/// </summary>
	/// <param name="imageName">Image name</param>
	/// <param name="done">Action when done</param>
	IEnumerator DownloadImage(string imageName, Action<bool> done) {
		// If local resource exists
		if(PlayerPrefs.GetInt("FirstTimeMoreGames") == 0) {
			// A missing bundled resource makes t null, so EncodeToPNG throws.
			Texture2D t = (Texture2D)Resources.Load("_MoreGames/_ActiveDir/" + imageName);
			byte[] bytes = t.EncodeToPNG();
			imageByteList.Add(bytes);
			imageNameList.Add(imageName);
			done(true);
			yield return null;
		} else {
			WWW www = new WWW(APIUrl.MORE_GAMES_IMAGE_URL + imageName + ".png");
			yield return www;
			// On error, done is never called, so the progress count never reaches the total.
			if(www.error == null) {
				byte[] bytes = www.texture.EncodeToPNG ();
				imageByteList.Add (bytes);
				imageNameList.Add (imageName);
				done (true);
			}
		}
	}

	/// <summary>
	/// Parse an URL of the app store
	/// </summary>
	/// <param name="jsonNode">JSON data</param>
	/// <returns>Returns URL</returns>
	public static string GetURL(JSONNode jsonNode) {
		return jsonNode[3];
	}

	/// <summary>
	/// Save an Image
	/// </summary>
	/// <param name="bytes">Image bytes</param>
	/// <param name="fileName">Image name</param>
	void Save (byte[] bytes, string fileName) {
		string imageFolder = GetPath() + "_MoreGames/_ActiveDir/";
		string filePath = imageFolder + fileName + ".png";
		// This guard keeps an image name containing path parts such as ".." from writing outside
		// the image folder.
		if(!IsInsideFolder(imageFolder, filePath)) {
			return;
		}
		if(!Directory.Exists(GetPath() + "_MoreGames/")) {
			Directory.CreateDirectory(GetPath() + "_MoreGames");
			Directory.CreateDirectory(GetPath() + "_MoreGames/_ActiveDir");
		} else if(!Directory.Exists(GetPath() + "_MoreGames/_ActiveDir/")) {
			Directory.CreateDirectory(GetPath() + "_MoreGames/_ActiveDir");
		}
		// Any existing file with the same name is overwritten.
		File.WriteAllBytes(filePath, bytes);
	}

	/// <summary>
	/// Whether a path lies within the given folder
	/// </summary>
	/// <param name="folder">Folder path</param>
	/// <param name="path">File path</param>
	private static bool IsInsideFolder(string folder, string path) {
		string root = Path.GetFullPath(folder);
		string full = Path.GetFullPath(path);
		return full.StartsWith(root, StringComparison.Ordinal);
	}

	/// <summary>
	/// Save a JSON file
	/// </summary>
	/// <param name="fileName">JSON file name</param>
	/// <param name="contents">JSON contents</param>
	void Save (string fileName, string contents) {
		if(!Directory.Exists (GetPath () + "_MoreGames" )) {
			Directory.CreateDirectory (GetPath () + "_MoreGames");
		}
		File.WriteAllText(GetPath() + "_MoreGames/" + fileName, 
			contents);
	}

	/// <summary>
	/// Serialize from the already existing JSON file
	/// </summary>
	/// <returns>JSON Serialized</returns>
	public static string GetJSONFromCache() {
		// Throws if the cache has never been saved, so the carousel depends on Start having
		// completed once.
		return File.ReadAllText(GetPath() + "_MoreGames/games.json");
	}

	/// <summary>
	/// Get the JSON from remote server
	/// </summary>
	/// <returns>JSON string</returns>
	IEnumerator GetJSONFromRemote(Action<string> jsonData) {
		WWW www = new WWW(APIUrl.MORE_GAMES_URL);
		yield return www;
		jsonData(www.text);
	}

	/// <summary>
	/// Load the image from file
	/// </summary>
	/// <param name="imageName">Image name</param>
	public static Texture2D LoadImage(string imageName) {
		string imageFolder = GetPath() + "_MoreGames/_ActiveDir/";
		string filePath = imageFolder + imageName;
		Texture2D texture = new Texture2D(1, 1);
		// A path outside the folder gets an empty 1x1 texture instead of an exception.
		if(!IsInsideFolder(imageFolder, filePath)) {
			return texture;
		}
		byte[] bytes = File.ReadAllBytes(filePath);
		texture.LoadImage(bytes);
		return texture;
	}

	/// <summary>
	/// Get the path of the persistent data path
	/// </summary>
	public static string GetPath() {
		// Trailing slash added so callers can append relative paths directly.
		return Application.persistentDataPath + "/";
	}
}
