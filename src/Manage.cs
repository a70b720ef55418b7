/*
 * Drives a play session: starting a run, ending it, reviving after a rewarded video, and pausing.
 * Session state lives in shared static GlobalData, Difficulty and TimeLoader values that other
 * classes read during play. GameOver saves the score and time speed before reloading the scene,
 * and DoRevive reads those saved values back, so DoRevive depends on GameOver having run first.
 */
using UnityEngine;
using System.Collections;

public class Manage : MonoBehaviour
{
    public CameraManager cameraManager;
    public GameObject[] rootArrowObjects;
    public GameObject cube;
    public GameObject camera;
    public GameObject topArrows;
    public GameObject tutorial;
    public GameObject ouch;

    public Sprite wrongSwipeSprite;
    public Sprite timeOutSprite;

    public UnityEngine.UI.Image ouchImage;

    public bool UP, DOWN, LEFT, RIGHT, isFirstSwiped;
    public int score;
    public GameObject winParticleSpawner;
    public GameObject winParticle;
    public TimeLoader timeLoader;


    private GameObject _winParticle;

    #region MENU BUTTON

    /// <summary>
    /// DoReset runs first so the run starts from fresh values before the stat counters and the UI
    /// switch over to gameplay.
    /// </summary>
    public void DoPlay()
    {
        DoReset();
        GlobalData.isPlayButtonClicked = true;
        Singleton<Stat>.Instance.CountSeconds();
        Stat.SetGamePlayCounts();        

        CAnalytics.Report(CAnalytics.GAME_PLAY_SCENE);
        Singleton<ContextMenu>.Instance.Hide(Singleton<ContextMenu>.Instance.menuPanel);
        Singleton<ContextMenu>.Instance.Hide(Singleton<ContextMenu>.Instance.gameOverPanels);
        Singleton<ContextMenu>.Instance.HideLogo();
        Singleton<ContextMenu>.Instance.HidePanel();
        Singleton<ContextMenu>.Instance.ShowGamePlayUI();
    }

    public void GoToGameOver()
    {
        StartCoroutine(GameOver());
    }
    public IEnumerator GameOver()
    {
        Singleton<Stat>.Instance.StopCountingSeconds();
        Stat.SetScore();
        SoundManager.PlaySound(Singleton<SoundManager>.Instance.gameOver);
        ScoreManager.SaveLastScore();
        ScoreManager.SaveTimeReducingSpeed();
        // Sets the arrow count back to 2 for the next run.
        Difficulty.noOfArrow = 2;
		StartCoroutine(Cube.Instance.GameOverEffect());
        StartCoroutine(Action.DoShake(camera, 0.5f, 0.2f, 3));
        GlobalData.isInGamePlay = false;
        GlobalData.isGameOver = true;       
        // The one-second wait lets the shake and game-over effects play before the screenshot, the
        // ad check and the scene reload.
        yield return Wait.ONE_SECOND;        
        StartCoroutine(FrispSocial.ScreenshotSharer.Instance().PostScreenshot(Singleton<ContextMenu>.Instance.capturePanel.mainTexture.height, Singleton<ContextMenu>.Instance.capturePanel.mainTexture.width));
        // Counts game overs. With the shown counters, the first interstitial comes on the 3rd game
        // over, after which the threshold becomes 6, so the next one comes 6 game overs later.
        AdService.CheckToShowInterstitialAd();
        Navigation.Instance.LoadLevel(CONSTANT.GAME_PLAY_SCENE);
        yield return null;
    }

    public static void GoToHome()
    {
        GlobalData.isGameOver = false;
        GlobalData.isInGamePlay = false;
        Navigation.Instance.LoadLevel(CONSTANT.GAME_PLAY_SCENE);
    }

    public void GoToCharacterPage()
    {
        Navigation.Instance.LoadLevel(CONSTANT.GAME_PLAY_SCENE);
    }

    /// <summary>
    /// These are the starting values for a new run: score 0, time-reducing speed 3.0,
    /// wrong-direction frequency 4 and at most 1 wrong arrow.
    /// </summary>
    private void DoReset()
    {
        Difficulty.isExecuted = false;
        GlobalData.isGameOver = false;
        GlobalData.isInGamePlay = false;
        
        GlobalData.score = 0;
        TimeLoader.reducingSpeed = 3.0f;
        GlobalData.wrongDirectionFrequency = 4;
        GlobalData.wrongDirectionMaxArrow = 1;
    }

    public void DoPause()
    {
        if (GlobalData.isInGamePlay)
        {
            Singleton<ContextMenu>.Instance.ShowPauseUI();
            GlobalData.isInPause = true;
            // A time scale of 0 freezes anything driven by scaled time until DoResume sets it back
            // to 1. Pausing happens only during gameplay.
            Time.timeScale = 0;
        }
    }

    public void DoResume()
    {
        GlobalData.isInPause = false;
        Time.timeScale = 1;
        Singleton<ContextMenu>.Instance.HidePauseUI();
    }

    /// <summary>
    /// Unlike DoPlay, this restores the score and time-reducing speed that GameOver saved. It does
    /// not reset the wrong-direction settings or set isPlayButtonClicked.
    /// </summary>
    public void DoRevive()
    {
        Difficulty.isExecuted = false;
        GlobalData.isGameOver = false;
        GlobalData.isInGamePlay = false;
        GlobalData.score = ScoreManager.GetLastScore();
        TimeLoader.reducingSpeed = ScoreManager.GetTimeReducingSpeed();
        Singleton<Stat>.Instance.CountSeconds();
        Stat.SetGamePlayCounts();

        CAnalytics.Report(CAnalytics.GAME_PLAY_SCENE);
        
        Singleton<ContextMenu>.Instance.Hide(Singleton<ContextMenu>.Instance.menuPanel);
        Singleton<ContextMenu>.Instance.Hide(Singleton<ContextMenu>.Instance.gameOverPanels);
        Singleton<ContextMenu>.Instance.HideLogo();
        Singleton<ContextMenu>.Instance.HidePanel();
        Singleton<ContextMenu>.Instance.ShowGamePlayUI();
    }

    #endregion

    public void ShowWiningParticle()
    {
        GameObject particle = Instantiate(winParticle);
        // The instance is parented to the spawner and its local rotation and position are zeroed,
        // so it appears exactly at the spawner. The latest instance is kept in _winParticle.
        particle.transform.parent = winParticleSpawner.transform;
        particle.transform.localRotation = Quaternion.Euler(Vector3.zero);
        particle.transform.localPosition = Vector3.zero;
        _winParticle = particle;
    }

    void OnApplicationPause()
    {
        // Pausing goes through DoPause, so it has no effect outside gameplay.
        DoPause();
    }
}
