/*
 * The first instance survives scene loads, and later copies destroy themselves. Escape at normal
 * time scale goes home during gameplay and otherwise backs out through ContextMenu or loads the
 * gameplay scene; at any other time scale it resumes. Load waits for the fade length that
 * BeginFade returns before loading.
 */
using UnityEngine;
using System.Collections;

public class Navigation : MonoBehaviour {
	public static Navigation Instance;
	Fading fading ;

	void Awake () {
		if (Instance == null) {
			DontDestroyOnLoad(this.gameObject);
			Init();
		} else {
			Destroy(gameObject);
		}
	}

	private void Init() {
		Instance=this;
		fading=this.gameObject.GetComponent<Fading>();
	}


	public void LoadLevel(string levelName) {
		StartCoroutine(Load(levelName));
		
		
	}
	
	
	
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			if(Time.timeScale==1) {
				if (GlobalData.isInGamePlay) {
					Manage.GoToHome();
				} else {
					Back();
				}
			}else {
				Singleton<Manage>.Instance.DoResume();
			}
			
		}
	}
	
	
	
	
	
	private void Back() {
		if(Singleton<ContextMenu>.Instance)
			Singleton<ContextMenu>.Instance.Back();
		else
			LoadLevel(CONSTANT.GAME_PLAY_SCENE);
	}
	
	
	
	public IEnumerator Load(string levelName)
	{
		yield return new WaitForSeconds(fading.BeginFade(1));

		Application.LoadLevel(levelName);
		
	}
	
}
