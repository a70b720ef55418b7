/*
 * Runs the menu and game-over screen. Awake lays out one or the other according to
 * GlobalData.isGameOver, and the public methods start coroutines that slide panels in and out.
 * Each panel is an array of GameObjects, moved one after another with Action.Move and the shared
 * Wait delays. OnHideToLeft and OnHideToRight store the hidden array in lastActivePanel, and
 * OnShow stores the shown one in currentActivePanel; Back uses these two to swap between screens.
 * The gameplay coroutines bounce HUD items into or out of place and hand off between tutorial and
 * normal play through Tutorial.isInTutorial.
 */
using System;
using System.Collections;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;

public class ContextMenu : MonoBehaviour
{
	// Menu GameObject Panels
	public GameObject[] menuPanel;
	public GameObject[] gamePlayPanel;
	public GameObject[] settingsPanel;
	public GameObject[] cloudServicesPanel;
	public GameObject[] gameOverPanels;
	
	public Text gameOverTitle;
	public GameObject tutorialLabel;
	public GameObject panel;
	public GameObject TOP_UI;
	public GameObject reviveOption;
	public GameObject dontTap;
	public GameObject logo;
	
	public GameObject menuPanelRoot;
	public GameObject gameOverPanel;
	public GameObject gameOverItemRoot;
	public GameObject pauseMenu;
	
	public Image capturePanel;
	public Image rawFaulty;
	public GameObject timeLoader;
	
	/// <summary>
	/// lastActivePanel holds the array most recently slid out, and currentActivePanel the one most
	/// recently slid in. Both stay null until the first transition finishes.
	/// </summary>
	private GameObject[] lastActivePanel;
	private GameObject[] currentActivePanel;
		
	void Awake()
	{
		// Every load starts with the tutorial flag off. Tutorial.OnEnable sets it again.
		Tutorial.isInTutorial = false;
		if (GlobalData.isGameOver) {
			menuPanelRoot.SetActive (false);
			gameOverPanel.SetActive (true);
			gameOverItemRoot.SetActive (true);
			logo.SetActive (false);
			
			CheckToOfferReviveOption();

			
			CAnalytics.Report (CAnalytics.GAME_OVER_SCENE);
			RateApp.CheckForReviewApp();
			rawFaulty.material.mainTexture = GlobalData.faultyTex;
			
			// Awake runs before the scene's Start methods, so this still sees the old best before
			// ScoreManager.Start saves the new one. A tie counts as a plain game over.
			if(GlobalData.score > PlayerPrefs.GetInt("highScore"))
			{
				GameObject particle = Instantiate(Singleton<Manage>.Instance.winParticle);
				particle.transform.parent = Singleton<Manage>.Instance.winParticleSpawner.transform;
				particle.transform.localPosition = Vector3.zero;
				particle.transform.localRotation = Quaternion.Euler(Vector3.zero);
				
				SoundManager.PlaySound(Singleton<SoundManager>.Instance.cheerSound);
				
				gameOverTitle.text = Localize.Instance.GetTextValue(
					Localize.GetMemberName<string>(() => Messages.highest_score)
				);
			}
			else{
				gameOverTitle.text = Localize.Instance.GetTextValue(
					Localize.GetMemberName<string>(() => Messages.game_over)
				);
			}
		}
		else{
			menuPanelRoot.SetActive (true);
			gameOverPanel.SetActive (false);
			gameOverItemRoot.SetActive (false);
			logo.SetActive (true);
			
			CAnalytics.Report (CAnalytics.MENU_SCENE);
			CheckToRemoveAdButton();
		}
	}
	
	public void CheckToRemoveAdButton()
	{
		// The last entry of menuPanel is treated as the remove-ad button and is hidden once the
		// removead item is owned.
		if(IStore.CheckItem(PurchaseID.ItemID.removead.ToString())) //Ad Removed
		{
			menuPanel[menuPanel.Length-1].SetActive(false);
		}
		else //Ad Not Removed
		{
			menuPanel[menuPanel.Length-1].SetActive(true);
		}
	}
	
	public void CheckToOfferReviveOption()
	{
		// Counts game overs. A revive is considered only on every
		// MAX_FREQUENCY_PER_INCENTIVIZE_AD-th one (every third, with a value of 3). Even then, it
		// needs a ready video and a game over that does not follow a revival.
		AdService.INCENTIVIZE_INTERVAL_COUNT++;
		
		if(AdService.INCENTIVIZE_INTERVAL_COUNT >= AdService.MAX_FREQUENCY_PER_INCENTIVIZE_AD)
		{
			AdService.INCENTIVIZE_INTERVAL_COUNT = 0;
		
			if(AdService.IsVideoAvailable() && !GlobalData.isRevivalGamePlayPlayed)
			{
				ShowReviveOption();
			}	
		}
		
		// The revival flag lasts for one game over, so the next one can offer a revive again.
		if(GlobalData.isRevivalGamePlayPlayed)
		{
			GlobalData.isRevivalGamePlayPlayed = false;
		}
	}
	
	public void ShowReviveOption()
	{
		Notification.Notify.ShowRevivePopUP();
	}
	
	public void HideReviveOption()
	{
		reviveOption.SetActive(false);
		StartCoroutine(OnHideToRight(new GameObject[]{gameOverPanels[0]}));
	}
	
	public void Back()
	{
		if(currentActivePanel != null)
		{
			// A first panel tagged Play, or no panel shown yet, means the main menu, so back quits
			// the app. Otherwise the current panel leaves to the left and the previous one
			// returns.
			if(currentActivePanel[0].tag != "Play")
			{
				StartCoroutine(OnHideToLeft(currentActivePanel));
				StartCoroutine(OnShow(lastActivePanel));
			}
			else
			{
				Application.Quit();
			}
		}
		else
		{
			Application.Quit();
		}
	}
	
	public void ShowPauseUI()
	{
		panel.SetActive(true);
		panel.GetComponent<Image>().color = panel.GetComponent<Image>().color.Alpha(128);
		pauseMenu.SetActive(true);
	}
	
	public void HidePauseUI()
	{
		panel.SetActive(false);
		panel.GetComponent<Image>().color = panel.GetComponent<Image>().color.Alpha(0);
		pauseMenu.SetActive(false);
	}
	
	public void ShowGamePlayUI()
	{
		StartCoroutine(OnShowingGamePlayUI());
	}
	
	public void HideGamePlayUI()
	{
		StartCoroutine(OnHidingGamePlayUI());
	}
	
	public void ShowCloudServicesUI()
	{
		// Panels change only after a successful login, and the stored best is sent first. A failed
		// login leaves the menu as it is.
		CloudService.Login(delegate (bool loggedIn){
			
			if(loggedIn)
			{
				CloudService.SetScore(PlayerPrefs.GetInt("highScore"));
				StartCoroutine(OnHideToLeft(menuPanel));
				StartCoroutine(OnShow(cloudServicesPanel));
			}
		});
	}
	
	public void ShowSettingsUI()
	{
		StartCoroutine(OnHideToLeft(menuPanel));
		StartCoroutine(OnShow(settingsPanel));
	}
	
	public void Hide(GameObject[] menus)
	{
		StartCoroutine(OnHideToRight(menus));
	}
	
	public void HideLogo()
	{
		StartCoroutine(OnHidingLogo());
	}
	
	public void HidePanel()
	{
		StartCoroutine(OnHidingPanel());
	}
	
	private IEnumerator OnHidingPanel()
	{
		StartCoroutine(Action.FadeTo(panel.GetComponent<Image>(), 0, 0.2f));
		// The wait matches the 0.2 s fade, so the panel is deactivated only once it is
		// transparent.
		yield return Wait.POINT_TWO_SECOND;
		panel.SetActive(false);
	}
	
	private IEnumerator OnShowingGamePlayUI()
	{
		yield return Wait.POINT_FIVE_SECOND;
		
		// The click flag is consumed here, so ScoreManager's tutorial object is shown once per
		// press.
		if(GlobalData.isPlayButtonClicked)
		{
			GlobalData.isPlayButtonClicked = false;
			ScoreManager.Instance.tutorial.SetActive(true);
		}
		
		GlobalData.isInGamePlay = true;
		
		if(Tutorial.IsNeedToShowTutorial())
		{
			Singleton<Manage>.Instance.tutorial.SetActive(true);
		}
		
		// Checked after the activation above, so if that object's Tutorial component enabled, the
		// flag is already set. In the tutorial only the last item appears; otherwise every item
		// but the last does. Each item rises to y 534 and settles at 544 after 0.2 s, before the
		// next item starts.
		if(Tutorial.isInTutorial)
		{
			GameObject item = gamePlayPanel[gamePlayPanel.Length-1];
			item.SetActive(true);
			StartCoroutine(Action.Move(item, new Vector2(item.transform.localPosition.x, 534), 0.2f));
			yield return Wait.POINT_TWO_SECOND;
			StartCoroutine(Action.Move(item, new Vector2(item.transform.localPosition.x, 544), 0.2f));
		}
		else
		{
			for(int i = 0; i < gamePlayPanel.Length-1; i++)
			{
				GameObject item = gamePlayPanel[i];
				item.SetActive(true);
				StartCoroutine(Action.Move(item, new Vector2(item.transform.localPosition.x, 534), 0.2f));
				yield return Wait.POINT_TWO_SECOND;
				StartCoroutine(Action.Move(item, new Vector2(item.transform.localPosition.x, 544), 0.2f));
			}
		}
	}
	
	private IEnumerator OnHidingGamePlayUI()
	{	
		// Unlike showing, this includes the last item. Each one is activated, nudged to y 534,
		// then sent to y 893.
		for(int i = 0; i < gamePlayPanel.Length; i++)
		{
			GameObject item = gamePlayPanel[i];
			item.SetActive(true);
			StartCoroutine(Action.Move(item, new Vector2(item.transform.localPosition.x, 534), 0.2f));
			yield return Wait.POINT_TWO_SECOND;
			StartCoroutine(Action.Move(item, new Vector2(item.transform.localPosition.x, 893), 0.2f));
		}
	}
	
	private IEnumerator OnHidingLogo()
	{
		StartCoroutine(Action.Move(TOP_UI, new Vector2(TOP_UI.transform.localPosition.x, 275), 0.2f));
		yield return Wait.POINT_TWO_SECOND;
		// Deactivation waits for this second 0.2 s move, so TOP_UI first leaves view.
		StartCoroutine(Action.Move(TOP_UI, new Vector2(TOP_UI.transform.localPosition.x, Screen.height + 200), 0.2f));
		yield return Wait.POINT_TWO_SECOND;
		
		TOP_UI.SetActive(false);
	}
	
	public IEnumerator OnHidingTutorial()
	{
		StartCoroutine(Action.Move(tutorialLabel, new Vector2(tutorialLabel.transform.localPosition.x, 500), 0.2f));
		yield return Wait.POINT_TWO_SECOND;
		StartCoroutine(Action.Move(tutorialLabel, new Vector2(tutorialLabel.transform.localPosition.x,  Screen.height + 500), 0.2f));
		
		// The flag is cleared before restarting the HUD, so OnShowingGamePlayUI takes its normal
		// branch. IsNeedToShowTutorial has already stored its key, so it does not reopen the
		// tutorial.
		Singleton<Manage>.Instance.tutorial.SetActive(false);
		
		Tutorial.isInTutorial = false;
		
		StartCoroutine(OnShowingGamePlayUI());
		
		yield return null;
	}
	
	private IEnumerator OnHideToRight(GameObject[] menus)
	{
		for(int i = 0; i < menus.Length; i++)
		{
			GameObject menuItem = menus[i];
			// Screen.height * 2 serves as an x far to the right. Each item is deactivated 0.1 s
			// into its 0.2 s slide, and then the next item starts.
			StartCoroutine(Action.Move(menuItem, new Vector2(Screen.height * 2, menuItem.transform.localPosition.y), 0.2f));
			yield return Wait.POINT_ONE_SECOND;
			menuItem.SetActive(false);
		}
		
		// Recorded only after the last item, so a Back during the slide still sees the earlier
		// value.
		lastActivePanel = menus;
		
		yield return null;
	}

	private IEnumerator OnHideToLeft(GameObject[] menus)
	{
		for(int i = 0; i < menus.Length; i++)
		{
			GameObject menuItem = menus[i];
		
			StartCoroutine(Action.Move(menuItem, new Vector2(-Screen.height * 2, menuItem.transform.localPosition.y), 0.2f));
			yield return Wait.POINT_ONE_SECOND;
			menuItem.SetActive(false);
		}
		
		lastActivePanel = menus;
		
		yield return null;
	}
	
	private IEnumerator OnShow(GameObject[] menus)
	{
		for(int i = 0; i < menus.Length; i++)
		{
			GameObject menuItem = menus[i];
			
			// The RemoveAd item's visibility follows the purchase state instead of being forced
			// on. It still slides to x 0.
			if(menuItem.tag == "RemoveAd")
			{
				CheckToRemoveAdButton();
			}
			else
			{
				menuItem.SetActive(true);
			}
			StartCoroutine(Action.Move(menuItem, new Vector2(0, menuItem.transform.localPosition.y), 0.2f));
			yield return Wait.POINT_ONE_SECOND;
		}
		
		// Set only once every item has started sliding in.
		currentActivePanel = menus;
		
		yield return null;
	}
}
