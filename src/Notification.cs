/*
 * Drives one shared modal pop-up and a separate progress overlay. Awake keeps the first instance
 * alive across scenes as Notify and destroys later copies. Each Show method, and ReportError,
 * fills the title, body and button labels and records what the submit button will do. It starts
 * the open animation only if no pop-up is already showing. Submit acts on the recorded action once
 * per opening, and the close paths animate the box away and restore the revive-only elements.
 */
using UnityEngine;
using UnityEngine.UI; 
using System.Collections; 
using System;
using System.Linq.Expressions;

public class Notification : MonoBehaviour 
{
	public static Notification Notify;
	public GameObject progressBar;
	public GameObject notificationPopUpBox;
	public GameObject reviveTimer;
	public GameObject videoAdIcon;
	public Image UIProgressBarPanel;
	public Image UIPanel;
	public GameObject UICancel;
	public GameObject UISubmit;
	public Text UISubmitText;
	public Text UICancelText;
	public Text UITitle;
	public Text UITextArea; 
	/// <summary>
	/// Set when the open animation starts and cleared only once a close finishes. While it is true,
	/// a new Show call swaps the text and action in place without playing the open animation again.
	/// </summary>
	bool isShowing;
	bool isClicked = false;  
	enum SUBMIT_ACTIONS  {EXIT,  CLOSE, RATE, REVIVE};
	/// <summary>
	/// Submit reads this to decide what the submit button does. Each Show method overwrites it, so
	/// the last call before a click wins.
	/// </summary>
	SUBMIT_ACTIONS CURRENT_ACTIONS;

	public enum Exceptions {NETWORK_CONNECTION_ERROR, PURCHASE_ERROR, RESTORE_PURCHASE_ERROR}

	void Awake()
	{ 
		// Only the first instance becomes Notify and survives scene loads; later copies destroy
		// their GameObject, so the first scene's UI references are the ones used.
		if (Notify == null) 
		{
			DontDestroyOnLoad(gameObject); 
			Notify = this;
		} 
		else 
		{
			Destroy (gameObject);
		}  
	} 

	/// <summary>
	/// Maps each error kind to a localized oops title and a matching message, then shows them as a
	/// one-button pop-up whose submit only closes it.
	/// </summary>
	public void ReportError(Exceptions e)
	{
		if (e == Exceptions.NETWORK_CONNECTION_ERROR)
		{
			OnErrorOccurred (Localize.Instance.GetTextValue (Localize.GetMemberName(() => Messages.oops)), 
				Localize.Instance.GetTextValue (Localize.GetMemberName(() => Messages.there_was_a_problem_connection_to_the_network))); 

		} else if (e == Exceptions.PURCHASE_ERROR) { 
			OnErrorOccurred (Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.oops)),
				Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.there_was_a_problem_during_purchase)));

		} else if (e == Exceptions.RESTORE_PURCHASE_ERROR) { 
			OnErrorOccurred (Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.oops)), 
				Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.there_was_a_problem_during_restore_purchase)));

		} 
	} 
	public void ShowPopUP(string title, string messageDetails)
	{
		UITitle.text = title;
		UITextArea.text  = messageDetails;
		UICancel.gameObject.SetActive(false); 
		UISubmit.gameObject.SetActive(true);            
		UISubmitText.text = Localize.Instance.GetTextValue(Localize.GetMemberName (() => Messages.ok)); 
		this.CURRENT_ACTIONS = SUBMIT_ACTIONS.CLOSE; 
		if (!isShowing) 
		{ 
			StartCoroutine(ShowPopUP());  
		} 
	}



	public void ShowRevivePopUP()
	{
		// Reports the revival screen to analytics on every call, including calls that only refresh
		// a pop-up that is already open.
		CAnalytics.Report (CAnalytics.REVIVAL_SCENE);
		videoAdIcon.gameObject.SetActive (true);
		UITitle.text = Localize.Instance.GetTextValue(Localize.GetMemberName (() => Messages.resume_game));
		// The body text is hidden for the revive dialog. ClosePopUp and ShowRevivalAd turn it back
		// on and hide the timer and the video icon for the next pop-up.
		UITextArea.gameObject.SetActive (false);
		UICancel.gameObject.SetActive(true); 
		UISubmit.gameObject.SetActive(true);      
		reviveTimer.gameObject.SetActive (true);
		UISubmitText.text = Localize.Instance.GetTextValue(Localize.GetMemberName (() => Messages.yes)); 
		UICancelText.text = Localize.Instance.GetTextValue(Localize.GetMemberName (() => Messages.no)); 
		// For REVIVE, Submit runs ShowRevivalAd instead of ClosePopUp.
		this.CURRENT_ACTIONS = SUBMIT_ACTIONS.REVIVE; 
		if (!isShowing) 
		{ 
			StartCoroutine(ShowPopUP());  
		} 
	}

	public void ShowExitPopUp(string title, string messageDetails)
	{
		UITitle.text = title; 
		UITextArea.text  = messageDetails; 
		UICancel.gameObject.SetActive(true); 
		UISubmit.gameObject.SetActive(true);            
		UISubmitText.text = Localize.Instance.GetTextValue(Localize.GetMemberName (() => Messages.yes)); 
		UICancelText.text = Localize.Instance.GetTextValue(Localize.GetMemberName (() => Messages.no));
		this.CURRENT_ACTIONS = SUBMIT_ACTIONS.EXIT; 
		if (!isShowing) 
		{ 
			StartCoroutine(ShowPopUP());  
		} 
	}


	public void ShowRatePOPUP(string title, string messageDetails)
	{
		UITitle.text = title; 
		UITextArea.text  = messageDetails; 
		UICancel.gameObject.SetActive(true); 
		UISubmit.gameObject.SetActive(true);            
		UISubmitText.text = Localize.Instance.GetTextValue(Localize.GetMemberName (() => Messages.yes)); 
		UICancelText.text = Localize.Instance.GetTextValue(Localize.GetMemberName (() => Messages.no));
		this.CURRENT_ACTIONS = SUBMIT_ACTIONS.RATE; 
		if (!isShowing) 
		{ 
			StartCoroutine(ShowPopUP());  
		} 
	}

	public void ShowProgressBar()
	{
		StartCoroutine (OnShowingProgressBar ());
	}

	public void CloseProgressBar()
	{ 
		StartCoroutine (OnHidingProgressBar ());
	} 
	IEnumerator OnShowingProgressBar()
	{  
		progressBar.SetActive (true);
		UIProgressBarPanel.gameObject.SetActive (true);
		// The fade and the first zoom run in parallel. After one wait, the box settles from the
		// 1.2 overshoot back to scale 1.
		StartCoroutine (Action.FadeTo (UIProgressBarPanel, 0.5f, 0.3f));  
		StartCoroutine (Action.ZoomTo(progressBar, new Vector2(1.2f, 1.2f), 0.2f)); 
		yield return Wait.POINT_TWO_SECOND; 
		StartCoroutine (Action.ZoomTo(progressBar, new Vector2(1f, 1f), 0.2f)); 
	}  

	/// <summary>
	/// Fades and overshoots to 1.2, then shrinks to 0. Both objects are deactivated only after two
	/// waits, so the shrink is visible before they disappear.
	/// </summary>
	IEnumerator OnHidingProgressBar()
	{   
		StartCoroutine (Action.FadeTo (UIProgressBarPanel, 0f, 0.3f)); 
		StartCoroutine (Action.ZoomTo(progressBar, new Vector2(1.2f, 1.2f), 0.2f)); 
		yield return Wait.POINT_TWO_SECOND; 
		StartCoroutine (Action.ZoomTo(progressBar, new Vector2(0f, 0f), 0.2f)); 
		yield return Wait.POINT_TWO_SECOND;  
		UIProgressBarPanel.gameObject.SetActive (false);
		progressBar.SetActive (false);
	}  
	void OnErrorOccurred(string errorTitle, string errorMessage)
	{
		UITitle.text = errorTitle;
		UITextArea.text  = errorMessage;
		UICancel.gameObject.SetActive(false); 
		UISubmit.gameObject.SetActive(true);            
		UISubmitText.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.ok)); 
		this.CURRENT_ACTIONS = SUBMIT_ACTIONS.CLOSE; 
		if (!isShowing) 
		{ 
			StartCoroutine (ShowPopUP ()); 
		} 
	}

	/// <summary>
	/// Marks the pop-up as showing before any yield, so Show calls made during the animation do not
	/// start a second one.
	/// </summary>
	IEnumerator ShowPopUP()
	{    
		isShowing = true;
		notificationPopUpBox.SetActive (true);
		UIPanel.gameObject.SetActive (true);
		StartCoroutine (Action.FadeTo (UIPanel, 0.5f, 0.3f));  
		StartCoroutine (Action.ZoomTo(notificationPopUpBox, new Vector2(1.2f, 1.2f), 0.2f)); 
		yield return Wait.POINT_TWO_SECOND; 
		StartCoroutine (Action.ZoomTo(notificationPopUpBox, new Vector2(1f, 1f), 0.2f)); 
	}  

	IEnumerator ClosePopUp() 
	{ 
		StartCoroutine (Action.FadeTo (UIPanel, 0f, 0.3f)); 
		StartCoroutine (Action.ZoomTo(notificationPopUpBox, new Vector2(1.2f, 1.2f), 0.2f)); 
		yield return Wait.POINT_TWO_SECOND; 
		StartCoroutine (Action.ZoomTo(notificationPopUpBox, new Vector2(0f, 0f), 0.2f)); 
		yield return Wait.POINT_TWO_SECOND; 
		UIPanel.gameObject.SetActive (false);
		notificationPopUpBox.SetActive (false);
		isShowing = false; 
		UITextArea.gameObject.SetActive (true);
		reviveTimer.SetActive (false);
		videoAdIcon.gameObject.SetActive (false);
		// Clearing isClicked only here, after the box is hidden, keeps Submit disabled for the
		// whole close animation.
		isClicked = false;
		yield return null;
	} 

	public void Close()
	{
		StartCoroutine (ClosePopUp ());
	}

	public void Submit()
	{
		// Ignores every click after the first until a close finishes. The else branch covers CLOSE
		// and sets the action back to CLOSE before closing.
		if (!isClicked)
		{ 
			isClicked = true;
			if (this.CURRENT_ACTIONS == SUBMIT_ACTIONS.EXIT) 
			{ 
				Application.Quit ();
			} else if (this.CURRENT_ACTIONS == SUBMIT_ACTIONS.RATE) 
			{ 
				StartCoroutine(ClosePopUp()); 
				// The close animation is only started here, so the rating page opens while the box
				// is still animating away.
				Application.OpenURL(CONSTANT.RATE_APP_URL); 
			}else if (this.CURRENT_ACTIONS == SUBMIT_ACTIONS.REVIVE) 
			{ 
				Debug.Log ("Clicked");
				StartCoroutine(ShowRevivalAd()); 
			} else 
			{ 
				this.CURRENT_ACTIONS = SUBMIT_ACTIONS.CLOSE; 
				StartCoroutine(ClosePopUp());
			}	
		}
	}  


	IEnumerator ShowRevivalAd()
	{  
		// Set before any animation, so the revival flag is already true while the pop-up closes
		// and before the ad is requested.
		GlobalData.isRevivalGamePlayPlayed = true;
		StartCoroutine (Action.FadeTo (UIPanel, 0f, 0.3f)); 
		StartCoroutine (Action.ZoomTo(notificationPopUpBox, new Vector2(1.2f, 1.2f), 0.2f)); 
		yield return Wait.POINT_TWO_SECOND; 
		StartCoroutine (Action.ZoomTo(notificationPopUpBox, new Vector2(0f, 0f), 0.2f)); 
		yield return Wait.POINT_TWO_SECOND; 
		UIPanel.gameObject.SetActive (false);
		notificationPopUpBox.SetActive (false);
		videoAdIcon.gameObject.SetActive (false);
		isShowing = false; 
		yield return null; 
		UITextArea.gameObject.SetActive (true);
		reviveTimer.SetActive (false);
		isClicked = false; 
		// Requested only after the box is deactivated and the flags are reset.
		AdService.ShowVideoAd ();
	}  
}
