/*
 * Plays the core swipe game through typed commands and checks starting, scoring, losing, the timer
 * bar, difficulty, pause and back handling. The file-local Player helper reads the four arrow
 * flags on the Manage singleton to choose a swipe that scores or one that loses. It waits out
 * don't-swipe rounds, which Difficulty.isExecuted flags, so every choice rests on that state as it
 * stands after the last Game.Play. Random.InitState is called right after a start so that arrow
 * layouts repeat from run to run.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

/// <summary>Typed play for the tests below: starts, and swipes chosen from the arrows in view.</summary>
file static class Player
{
    public static readonly string[] Dirs = { "up", "down", "left", "right" };
    public static Manage M => Singleton<Manage>.Instance;
    /// <summary>
    /// Any name other than up, down or left falls through to the RIGHT flag.
    /// </summary>
    public static bool Has(string d) => d == "up" ? M.UP : d == "down" ? M.DOWN : d == "left" ? M.LEFT : M.RIGHT;
    public static bool AllFour => Dirs.All(Has);
    /// <summary>
    /// A swipe can only score when no don't-swipe round is running and at least one of the four
    /// directions has no arrow.
    /// </summary>
    public static bool CanSwipe => !Difficulty.isExecuted && !AllFour;
    public static float Bar => M.timeLoader.fillAmount;
    /// <summary>
    /// Single throws unless exactly one arrow root shows any active arrow, so this also checks that
    /// only one face is in play.
    /// </summary>
    public static GameObject Face => M.rootArrowObjects.Single(f => f.GetComponent<Arrows>().arrows.Any(a => a.activeSelf));

    /// <summary>A first start with the phone in English.</summary>
    public static void Start()
    {
        CultureInfo was = CultureInfo.CurrentUICulture;
        // The culture is set only for the start, which picks the language, and is then restored
        // because it is process-wide.
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        try { Game.Start(); } finally { CultureInfo.CurrentUICulture = was; }
    }

    /// <summary>A first start, PLAY, and the tutorial closed with its button; returns the time PLAY was pressed.</summary>
    public static float Begin(int seed)
    {
        Start();
        // Seeding after Start, whose frame may already draw random numbers, keeps the arrow
        // sequence the same for a given seed.
        Random.InitState(seed);
        float t = Time.time;
        Game.Play("click Manage.DoPlay", "wait 0.6", "click ContextMenu.OnHidingTutorial", "wait 0.8");
        return t;
    }

    /// <summary>A way no arrow shows, once any don't-swipe round is over.</summary>
    public static string Free()
    {
        // Gives up after 50 waits of 0.1 s, about five seconds of game time.
        for (int i = 0; !CanSwipe; i++) { Assert.True(i < 50); Game.Play("wait 0.1"); }
        return Dirs.First(d => !Has(d));
    }

    /// <summary>Valid swipes until the condition holds.</summary>
    public static void Until(Func<bool> done)
    {
        for (int i = 0; !done(); i++)
        {
            // Fails if 300 steps go by or the round ends before the condition holds.
            Assert.True(i < 300 && GlobalData.isInGamePlay);
            if (CanSwipe) Game.Play("swipe " + Free(), "wait 0.2"); else Game.Play("wait 0.1");
        }
    }

    /// <summary>Scores n, then swipes the way an arrow points (right while a don't-swipe round runs); returns the score.</summary>
    public static int Miss(int n)
    {
        Until(() => GlobalData.score >= n);
        // Right is used during a don't-swipe round because any swipe there loses, even one where
        // no arrow shows.
        Game.Play("swipe " + (Difficulty.isExecuted ? "right" : Dirs.First(Has)));
        // "!OUCH" in the score text is what marks a wrong swipe.
        Assert.Equal("!OUCH", Game.Text("Score"));
        return GlobalData.score;
    }
}

/// <summary>Start, play, lose, difficulty, pause and back, each played through the start.</summary>
public class PlayTests
{
    [Fact]
    public void StartShowsTheMenuAndReportsIt()
    {
        Player.Start();
        Assert.Equal("PLAY", Game.Text("play"));
        Assert.Equal("REMOVE ADS", Game.Text("remove_ads"));
        // The menu screen must be reported exactly once and the analytics session started exactly
        // once.
        Assert.Single(Game.Printed("GoogleAnalytics: screen Swiperoo - Menu"));
        Assert.Single(Game.Printed("Flurry: session started"));
    }

    [Fact]
    public void PlayRunsTheTutorialThenScoresSwipesAgainstTheArrows()
    {
        Player.Start();
        Random.InitState(1);
        Game.Play("click Manage.DoPlay", "wait 1");
        Assert.True(Game.Find<Tutorial>().hand.activeSelf);
        Assert.Null(Game.Text("Score"));
        // During the tutorial, swiping the way an arrow points does not end play or play the
        // game-over sound.
        Game.Play("swipe " + Player.Dirs.First(Player.Has), "wait 0.5");
        Assert.True(GlobalData.isInGamePlay);
        Assert.Empty(Game.Printed("Sound: gameOver"));
        Game.Play("click ContextMenu.OnHidingTutorial", "wait 1");
        Assert.Equal("0", Game.Text("Score"));
        Game.Play("swipe " + Player.Free(), "wait 1");
        Material cube = Game.Find<Cube>().cube.GetComponent<MeshRenderer>().material;
        Color colour = cube.color;
        GameObject face = Player.Face;
        // After one scored swipe and a second's wait, the bar has drained below 0.7.
        Assert.True(Player.Bar < 0.7f);
        Game.Play("swipe " + Player.Free());
        // A scored swipe refills the bar to above 0.98 and spawns a SwipeEffect.
        Assert.True(Player.Bar > 0.98f);
        Assert.NotNull(Game.Find<SwipeEffect>());
        Game.Play("wait 0.5");
        Assert.Equal("2", Game.Text("Score"));
        // Each point changes the cube colour and the face that shows arrows, and plays one point
        // sound.
        Assert.NotEqual(colour, cube.color);
        Assert.NotEqual(face, Player.Face);
        Assert.Equal(2, Game.Printed("Sound: point").Count);
        // A new face shows between two and four arrows. Four means a don't-swipe round.
        Assert.InRange(Player.Face.GetComponent<Arrows>().arrows.Count(a => a.activeSelf), 2, 4);
    }

    [Fact]
    public void WrongSwipeEndsTheRoundOnTheGameOverScreen()
    {
        Player.Begin(2);
        // Miss(0) loses at score 0, so both score and best read 0.
        Player.Miss(0);
        Assert.True(Player.M.ouch.activeSelf);
        Game.Play("wait 2");
        Assert.Equal("GAME OVER!", Game.Text("GameOverTitle"));
        Assert.Equal("SCORE 0", Game.Text("GoScore"));
        Assert.Equal("BEST 0", Game.Text("GoBest"));
        Assert.Equal("REPLAY", Game.Text("replay"));
        Assert.Single(Game.Printed("FrispSocial: shared"));
        Assert.Single(Game.Printed("GoogleAnalytics: screen Swiperoo - Game Over"));
        // One game over adds one to the interstitial counter.
        Assert.Equal(1, AdService.INTERSTITIAL_INTERVAL_COUNT);
    }

    [Fact]
    public void TimerEmptiesFasterFromScoreThree()
    {
        Player.Begin(3);
        // From a score of 3 the bar drains at the speed 1.8, and waiting for CanSwipe keeps a
        // don't-swipe round out of the measurement.
        Player.Until(() => GlobalData.score >= 3 && Player.CanSwipe);
        float bar = Player.Bar;
        Game.Play("wait 0.5");
        // A 0.5 s wait removes 0.5/1.8 ≈ 0.278 of the bar, give or take 0.01, so a full bar lasts
        // 1.8 s.
        Assert.InRange(bar - Player.Bar, 0.5f / 1.8f - 0.01f, 0.5f / 1.8f + 0.01f);
        Game.Play("wait 2");
        // Two more seconds without a swipe empty the bar, and the round ends as time up.
        Assert.Equal("!TIME UP", Game.Text("Score"));
    }

    [Fact]
    public void PauseFreezesResumeGoesOnAndBackStepsOut()
    {
        Player.Start();
        Random.InitState(5);
        Game.Play("click Manage.DoPause");
        // Pausing on the menu leaves the time scale at 1.
        Assert.Equal(1, Time.timeScale);
        Game.Play("click Manage.DoPlay", "wait 1", "click ContextMenu.OnHidingTutorial", "wait 1");
        Game.Play("swipe " + Player.Free(), "click Manage.DoPause");
        float bar = Player.Bar;
        Game.Play("wait 3");
        Assert.Equal("RESUME", Game.Text("resume"));
        // While paused the bar does not move for three seconds.
        Assert.Equal(bar, Player.Bar);
        // Escape while paused resumes play, so the bar starts to fall again.
        Game.Play("escape", "wait 0.5");
        Assert.Null(Game.Text("resume"));
        Assert.True(Player.Bar < bar);
        // Going to the background pauses the game.
        Game.Play("background");
        Assert.Equal("RESUME", Game.Text("resume"));
        // Escape during play returns to the menu. Escape then closes settings, and escape on the
        // bare menu quits.
        Game.Play("click Manage.DoResume", "escape", "wait 1");
        Assert.Equal("PLAY", Game.Text("play"));
        Game.Play("click ContextMenu.ShowSettingsUI", "wait 1");
        Assert.Null(Game.Text("play"));
        Assert.Equal("MUSIC [ON]", Game.Text("music_on"));
        Game.Play("escape", "wait 1");
        Assert.Equal("PLAY", Game.Text("play"));
        Assert.Null(Game.Text("music_on"));
        Game.Play("escape");
        Assert.Single(Game.Printed("Application: quit"));
    }
}

/// <summary>The rules and branches that play rests on, played through the start.</summary>
public class PlayRuleTests
{
    [Fact]
    public void EachArrowLosesItsOwnWayOnlyAndRightLosesWhileTheRoundRuns()
    {
        // Each direction is tried in a fresh game with the same seed.
        foreach (string d in Player.Dirs)
        {
            Player.Begin(2);
            Player.Until(() => Player.CanSwipe && !Player.Has(d));
            int score = GlobalData.score;
            GameObject face = Player.Face;
            Game.Play("swipe " + d, "wait 0.2");
            // Swiping a way no arrow shows scores one point and brings a new face.
            Assert.Equal(score + 1, GlobalData.score);
            Assert.NotEqual(face, Player.Face);
            Player.Until(() => Player.CanSwipe && Player.Has(d));
            // Swiping a way an arrow shows loses at once.
            Game.Play("swipe " + d);
            Assert.Equal("!OUCH", Game.Text("Score"));
        }
        Player.Begin(10);
        // With seed 10 a don't-swipe round is reached where RIGHT has no arrow, yet swiping right
        // still loses.
        Player.Until(() => Difficulty.isExecuted && !Player.AllFour && !Player.M.RIGHT);
        Game.Play("swipe right");
        Assert.Equal("!OUCH", Game.Text("Score"));
    }

    [Fact]
    public void AnArrowChosenToPointTheWrongWayTurnsAsItShows()
    {
        Player.Begin(2);
        int turned = 0;
        Player.Until(() =>
        {
            Arrow[] shown = Player.Face.GetComponent<Arrows>().arrows.Where(a => a.activeSelf).Select(a => a.GetComponent<Arrow>()).ToArray();
            // No shown arrow may still carry the wrong-way trigger, since it is meant to be used
            // up as the arrow shows.
            Assert.DoesNotContain(shown, a => a.triggerToShowWrongDirection);
            // An arrow whose sign no longer matches its object name has been turned. At least one
            // must be seen before a score of 10.
            turned += shown.Count(a => a.arrowSign.ToString() != a.name);
            return GlobalData.score >= 10;
        });
        Assert.True(turned > 0);
    }

    [Fact]
    public void FingerDownGivesTheTimerGraceUntilTheSwipe()
    {
        Player.Begin(20);
        Game.Play("swipe " + Player.Free(), "wait 0.2");
        var center = new Vector2(Screen.width / 2f, Screen.height / 2f);
        Input.Press(center);
        Game.Play("wait 0.1");
        // Holding a finger down lowers the floor at which time runs out from the default to
        // MAX_MIN_TIME.
        Assert.Equal(TimeLoader.MAX_MIN_TIME, TimeLoader.CURRENT_MIN_TIME);
        // Play must go on while the bar falls below -0.1, which only the lowered floor allows.
        for (int i = 0; Player.Bar > -0.1f; i++) { Assert.True(i < 100 && GlobalData.isInGamePlay); Game.Play("wait 0.1"); }
        int score = GlobalData.score;
        string d = Player.Free();
        // Releasing 300 pixels off the press point makes a swipe in that direction. It scores, and
        // the floor goes back to the default.
        Input.Release(center + new Vector2(d == "right" ? 300 : d == "left" ? -300 : 0, d == "up" ? 300 : d == "down" ? -300 : 0));
        Game.Play("wait 0.2");
        Assert.Equal(score + 1, GlobalData.score);
        Assert.Equal(TimeLoader.DEFAULT_MIN_TIME, TimeLoader.CURRENT_MIN_TIME);
        Input.Press(center);
        // Holding without a swipe still ends the round once the bar passes MAX_MIN_TIME, as time
        // up.
        for (int i = 0; GlobalData.isInGamePlay; i++) { Assert.True(i < 300); Game.Play("wait 0.02"); }
        Assert.True(Player.Bar <= TimeLoader.MAX_MIN_TIME);
        Assert.Equal("!TIME UP", Game.Text("Score"));
    }

    [Fact]
    public void DontSwipeRoundShowsItsSignThenScoresAfterASecond()
    {
        Player.Start();
        Random.InitState(40);
        Game.Play("click Manage.DoPlay", "wait 1");
        Player.Until(() => Player.AllFour);
        Assert.Equal("!DONT SWIPE", Game.Text("DontTap"));
        Assert.Single(Game.Printed("Sound: dontTap"));
        // Within 12 waits of 0.02 s the DontTap sign must scale above 1.1.
        Assert.Contains(Enumerable.Range(0, 12), _ => { Game.Play("wait 0.02"); return GameObject.Find("DontTap").transform.localScale.x > 1.1f; });
        Player.Begin(10);
        Player.Until(() => Player.AllFour && GlobalData.score >= 3);
        int score = GlobalData.score;
        Quaternion view = Player.M.cameraManager.transform.rotation;
        // In this don't-swipe round the draining speed is 3.
        Assert.Equal(3, TimeLoader.reducingSpeed);
        Game.Play("wait 1.2");
        // Waiting 1.2 s without a swipe scores the round, turns the camera and lowers the draining
        // speed below 3.
        Assert.Equal(score + 1, GlobalData.score);
        Assert.NotEqual(view, Player.M.cameraManager.transform.rotation);
        Assert.True(TimeLoader.reducingSpeed < 3);
    }

    [Fact]
    public void BestScoreIsBeatenOnlyByAHigherScore()
    {
        Player.Begin(50);
        int score = Player.Miss(2);
        Game.Play("wait 2");
        // A first game that scores counts as a best score, with one cheer sound and a WinParticle
        // clone.
        Assert.Equal("BEST SCORE!", Game.Text("GameOverTitle"));
        Assert.Equal($"SCORE {score}", Game.Text("GoScore"));
        Assert.Equal($"BEST {score}", Game.Text("GoBest"));
        Assert.Single(Game.Printed("Sound: cheer"));
        Assert.NotNull(GameObject.Find("WinParticle(Clone)"));
        Game.Play("click Manage.DoPlay", "wait 1");
        Player.Miss(score);
        Game.Play("wait 2");
        Assert.Equal("GAME OVER!", Game.Text("GameOverTitle"));
        Assert.Equal($"SCORE {score}", Game.Text("GoScore"));
        Assert.Equal($"BEST {score}", Game.Text("GoBest"));
        // Equalling the best gives GAME OVER and leaves the best unchanged. The run-wide log still
        // holds only the first cheer.
        Assert.Single(Game.Printed("Sound: cheer"));
    }

    [Fact]
    public void GameOverAddsUpStatsAndSavesLastScoreAndSpeed()
    {
        float start = Player.Begin(60);
        Player.Until(() => GlobalData.score >= 3 && Player.CanSwipe);
        int first = Player.Miss(3);
        float played = Time.time - start;
        Game.Play("wait 3");
        Assert.Equal(1, PlayerPrefs.GetInt("stat_GamePlayed"));
        Assert.Equal(first, PlayerPrefs.GetInt("stat_TotalScore"));
        // Time spent is counted from the PLAY press, so whole seconds fall between played and
        // played + 1.
        Assert.InRange(PlayerPrefs.GetInt("stat_TimeSpent"), played, played + 1);
        Assert.Equal(first, PlayerPrefs.GetInt("lastScore"));
        // A game that reached 3 saves the speed 1.8. The second game, lost at a lower score, saves
        // 3.
        Assert.Equal(1.8f, PlayerPrefs.GetFloat("timeReducingSpeed"));
        Game.Play("click Manage.DoPlay", "wait 1");
        int second = Player.Miss(1);
        Game.Play("wait 2");
        Assert.Equal(2, PlayerPrefs.GetInt("stat_GamePlayed"));
        Assert.Equal(first + second, PlayerPrefs.GetInt("stat_TotalScore"));
        Assert.Equal(second, PlayerPrefs.GetInt("lastScore"));
        Assert.Equal(3, PlayerPrefs.GetFloat("timeReducingSpeed"));
    }

    [Fact]
    public void TrueXTimesOutOfYTimesIsTrueXOfYTimes()
    {
        Game.Start();
        // The private method is reached through reflection on an Arrows instance in the scene.
        MethodInfo pick = typeof(Arrows).GetMethod("TrueXTimesOutOfYTimes", BindingFlags.NonPublic | BindingFlags.Instance);
        Arrows arrows = Game.Find<Arrows>();
        Random.InitState(23);
        // With 3 of 3 the result is true on every one of 4000 calls.
        Assert.Equal(4000, Enumerable.Range(0, 4000).Count(_ => (bool)pick.Invoke(arrows, new object[] { 3, 3 })));
        int hits = Enumerable.Range(0, 4000).Count(_ => (bool)pick.Invoke(arrows, new object[] { 2, 3 }));
        // 2 of 3 gives about 2667 of 4000. The accepted range, 0.637 to 0.697, is about 2547 to
        // 2787 hits.
        Assert.InRange(hits / 4000.0, 2 / 3.0 - 0.03, 2 / 3.0 + 0.03);
    }
}
