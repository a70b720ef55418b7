/*
 * Drives the menu's side pages, language, stats, the more-games cache and carousel, pop-ups and
 * singleton services end to end, as a player would. Each fact starts a fresh world with
 * Game.Start, sends typed commands through Game.Play, then checks on-screen texts by object name,
 * PlayerPrefs values, files in the data folder, or lines the engine printed. Where a test must
 * prove something survives a new start, it calls Game.Restart with the same DataPath: that resets
 * every static but keeps the saved folder. These tests share static state, so they depend on the
 * assembly-wide setting in Game that turns off parallel runs.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Settings, languages, stats, more games, rate, pop-ups, scene pieces, helpers and navigation, each
/// played through the start as a player would.</summary>
public class PagesTests
{
    [Fact]
    public void SettingsMusicOffIsRememberedAndSilent()
    {
        Game.Start();
        // Game.Text only finds active texts, so a wait follows each click that opens a panel
        // before its labels are read.
        Game.Play("click ContextMenu.ShowSettingsUI", "wait 1");
        Assert.Equal("MUSIC [ON]", Game.Text("music_on"));
        // The typed command "music" toggles the setting. The OFF label is then read from its own
        // object, music_off, not from music_on.
        Game.Play("music");
        Assert.Equal("MUSIC [OFF]", Game.Text("music_off"));
        // A restart on the same data folder puts every static back to its load value, so the OFF
        // label seen next can only come from the saved preference.
        Game.Restart(Game.DataPath);
        Game.Play("click ContextMenu.ShowSettingsUI", "wait 1");
        Assert.Equal("MUSIC [OFF]", Game.Text("music_off"));
        // Round(1) scores once and then loses, which is a first best score. With music off, no
        // line containing "Sound: " may be printed during the whole run, the best-score moment
        // included.
        Game.Round(1);
        Assert.Equal("BEST SCORE!", Game.Text("GameOverTitle"));
        Assert.Empty(Game.Printed("Sound: "));
    }

    [Fact]
    public void LanguageChosenOnItsPageShowsInLabelsAndMessages()
    {
        Game.Start();
        // The language page is opened by name, French is picked there, and GamePlay is loaded
        // again so the menu labels are built in the new language.
        Game.Play("click Navigation.LoadLevel Language", "wait 1", "click Localize.ChangeLanguage French",
            "click Navigation.LoadLevel GamePlay", "wait 1");
        Assert.Equal("JOUER", Game.Text("play"));
        Game.Play("click ContextMenu.ShowSettingsUI", "wait 1");
        Assert.Equal("MUSIQUE [ACTIVÉE]", Game.Text("music_on"));
        // The choice is stored as the enum name under the LOCALIZE_KEY preference, which the
        // restart test in LanguageRuleTests relies on.
        Assert.Equal("French", PlayerPrefs.GetString("LOCALIZE_KEY"));
    }

    [Fact]
    public void StatPageShowsTheRecordsSharesAndGoesBack()
    {
        Game.Start();
        // Round(3) ends one game at 3, so best, total and average are each "3" and games played is
        // "1". Time spent is compared with whatever was stored, because it depends on elapsed game
        // time, and is then checked to be nonzero.
        Game.Round(3);
        Game.Play("click Manage.GoToHome", "wait 1", "click Navigation.LoadLevel Stat", "wait 1");
        Assert.Equal(new[] { "3", "1", "3", "3", PlayerPrefs.GetInt("stat_TimeSpent") + "s" },
            new[] { "best_score", "game_played", "total_score", "avg", "time_spent" }.Select(k => Game.Text("UI" + k)));
        Assert.NotEqual("0s", Game.Text("UItime_spent"));
        // Sharing from the stat page must print exactly one share line, with an empty first quoted
        // field followed by the download message.
        Game.Play("click StatPage.Share", "wait 0.1");
        Assert.Single(Game.Printed("FrispSocial: shared \"\" \"Download this amazing game! https://download.example/game\""));
        Game.Play("click StatPage.Back", "wait 1");
        Assert.Equal("PLAY", Game.Text("play"));
    }

    [Fact]
    public void MoreGamesShowsTheOtherGamesAndATapOpensOne()
    {
        Game.Start();
        // The half-second wait on the menu matches the wait the cache test needs before games.json
        // exists in the data folder.
        Game.Play("wait 0.5", "click Navigation.LoadLevel MoreGames", "wait 1");
        // Each child of SlideView is one card. The bundled list names four games, so three cards
        // shows the one whose URL ends in this game's BUILD_ID is left out.
        string[] urls = GameObject.Find("SlideView").transform.Cast<Transform>().Select(c => c.GetComponent<GamesCell>().url).ToArray();
        Assert.Equal(3, urls.Length);
        Assert.DoesNotContain(urls, u => u.EndsWith(MoreGames.BUILD_ID));
        // The pagination has one dot per card.
        Assert.Equal(3, GameObject.Find("Pagination").transform.childCount);
        // This tap must open exactly one store link, that of the first card.
        Game.Play("tap 540 960");
        Assert.Equal(new[] { "Application: open https://play.google.com/store/apps/details?id=com.example.hoppity" }, Game.Printed("Application: open "));
    }

    [Fact]
    public void RatePopUpAfterAScoreOfTwentyOpensTheStorePage()
    {
        Game.Start();
        // Round(20) plays up to a score of 20 and then loses. The rate pop-up is identified by its
        // UITitle text.
        Game.Round(20);
        Assert.Equal("RATE", Game.Text("UITitle"));
        Game.Play("click Notification.Submit", "wait 1");
        // Submit opens CONSTANT.RATE_APP_URL once. The title then disappears, which shows the
        // pop-up closed.
        Assert.Equal(new[] { "Application: open " + CONSTANT.RATE_APP_URL }, Game.Printed("Application: open "));
        Assert.Null(Game.Text("UITitle"));
    }

    [Fact]
    public void ScenePiecesStandTurnCountAndClearUp()
    {
        Game.Start();
        Game.Play("wait 2");
        Transform roo = GameObject.Find("Roo").transform, sprite = GameObject.Find("RooSprite").transform;
        // After two seconds the Roo object must rest within 0.01 of (0, 0.5, 0).
        Assert.True(Vector3.Distance(roo.position, new Vector3(0, 0.5f, 0)) < 0.01f, roo.position.ToString());
        // Tilting Roo by 30 degrees on z checks that it turns itself upright again within a tenth
        // of a second, to under one degree.
        roo.rotation = Quaternion.Euler(0, 0, 30);
        Game.Play("wait 0.1");
        Assert.True(Vector3.Angle(roo.up, Vector3.up) < 1);
        // The sprite's forward axis must point at the main camera, to within one degree.
        Assert.True(Vector3.Angle(sprite.forward, Camera.main.transform.position - sprite.position) < 1);
        Assert.Equal(60, Application.targetFrameRate);
        Quaternion loading = GameObject.Find("Loading").transform.rotation;
        Notification.Notify.ShowProgressBar();
        Game.Play("wait 0.5");
        // In 0.5 s the loading spinner turns between 48 and 52 degrees, about 100 degrees a
        // second. The progress bar's own rotation must then be 96 to 104 degrees from identity.
        Assert.InRange(Quaternion.Angle(loading, GameObject.Find("Loading").transform.rotation), 48, 52);
        Assert.InRange(Quaternion.Angle(Quaternion.identity, GameObject.Find("ProgressBar").transform.rotation), 96, 104);
        Notification.Notify.CloseProgressBar();
        Game.Play("wait 1");
        // Round(1) is a first best score, which spawns a WinParticle clone. Five seconds later the
        // clone must be gone.
        Game.Round(1);
        Assert.NotNull(GameObject.Find("WinParticle(Clone)"));
        Game.Play("wait 5");
        Assert.Null(GameObject.Find("WinParticle(Clone)"));
    }

    [Fact]
    public void HelpersTweenMeasureAndFind()
    {
        Game.Start();
        // Any live MonoBehaviour can run the coroutines. ContextMenu is used only as a host.
        ContextMenu host = Game.Find<ContextMenu>();
        GameObject logo = GameObject.Find("Logo"), button = GameObject.Find("StatsButton");
        Image panel = GameObject.Find("Panel").GetComponent<Image>();
        // Move, ZoomTo, RotateTo and FadeTo each run over 0.2 s on the same logo or panel, so they
        // overlap and must not interfere.
        host.StartCoroutine(Action.Move(logo, new Vector3(10, 20, 0), 0.2f));
        host.StartCoroutine(Action.ZoomTo(logo, new Vector3(2, 2, 1), 0.2f));
        host.StartCoroutine(Action.RotateTo(logo, new Vector3(0, 0, 90), 0.2f));
        host.StartCoroutine(Action.FadeTo(panel, 0, 0.2f));
        Vector3 start = button.transform.localPosition;
        host.StartCoroutine(Action.DoShake(button, 0.5f, 0.2f, 3));
        Game.Play("wait 0.3");
        // The shake is checked mid-way: after 0.3 s the button must be displaced, but by no more
        // than 0.3.
        Assert.InRange(Vector3.Distance(start, button.transform.localPosition), 0.001f, 0.3f);
        // RotateBy adds 45 degrees to the 90 that RotateTo reached, so the final z rotation is
        // 135.
        host.StartCoroutine(Action.RotateBy(logo, new Vector3(0, 0, 45), 0.2f));
        Game.Play("wait 0.5");
        Assert.Equal(new Vector3(10, 20, 0), logo.transform.localPosition);
        Assert.Equal(new Vector3(2, 2, 1), logo.transform.localScale);
        Assert.True(Quaternion.Angle(logo.transform.rotation, Quaternion.Euler(0, 0, 135)) < 0.5f);
        Assert.InRange(panel.color.a, 0, 0.05f);
        // Once the shake is over, the button must be back exactly at its start position.
        Assert.Equal(start, button.transform.localPosition);
        // GetAngle is signed: forward to right gives 90, and the reverse gives -90.
        Assert.Equal(90, CMath.GetAngle(Vector3.forward, Vector3.right), 3);
        Assert.Equal(-90, CMath.GetAngle(Vector3.right, Vector3.forward), 3);
        // Alpha takes a byte, so 128 becomes 128/255, about 0.502.
        Assert.Equal(128 / 255f, Color.white.Alpha(128).a, 5);
        Assert.Equal(new[] { "PlayButton" }, CBehaviour.FindGameObjectsWithTagInChild(GameObject.Find("MenuPanel"), "Play").Select(g => g.name));
        // An empty result under Canvas is part of the expected behaviour, while MenuPanel yields
        // only PlayButton.
        Assert.Empty(CBehaviour.FindGameObjectsWithTagInChild(GameObject.Find("Canvas"), "Play"));
    }

    [Fact]
    public void LoadLevelFadesOutThenLoadsAndFadesIn()
    {
        Game.Start();
        Fading fading = Game.Find<Fading>();
        // After 0.4 s the fade-out is still running: the old scene is loaded and alpha is between
        // 0.7 and 0.9.
        Game.Play("click Navigation.LoadLevel Stat", "wait 0.4");
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.InRange(fading.alpha, 0.7f, 0.9f);
        Game.Play("wait 0.2");
        // By 0.6 s the new scene has loaded, and 0.5 s later the fade-in has brought alpha back to
        // exactly 0.
        Assert.Equal("Stat", Application.loadedLevelName);
        Assert.Equal("BEST SCORE", Game.Text("best_score"));
        Game.Play("wait 0.5");
        Assert.Equal(0, fading.alpha);
    }
}

/// <summary>Languages: the one used at a start and how the 21 files are read.</summary>
public class LanguageRuleTests
{
    [Fact]
    public void SystemLanguageIfListedElseEnglishAndASavedChoiceWins()
    {
        // CurrentUICulture is process-wide, so the finally block restores it for later tests.
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try
        {
            // Danish is not one of the game's languages, so the start falls back to English.
            CultureInfo.CurrentUICulture = new CultureInfo("da-DK");
            Game.Start();
            Assert.Equal("PLAY", Game.Text("play"));
            CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
            Game.Start();
            Assert.Equal("JOUER", Game.Text("play"));
            // The German choice is saved, and after a restart it wins over the French system
            // culture, which is still set.
            Game.Play("click Localize.ChangeLanguage German");
            Game.Restart(Game.DataPath);
            Assert.Equal("SPIELEN", Game.Text("play"));
        }
        finally { CultureInfo.CurrentUICulture = culture; }
    }

    [Fact]
    public void EveryFileHasEveryMessageSplitAtTheFirstComma()
    {
        Game.Start();
        string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", "Languages"), "*.txt");
        // One file per Localize.Languages name, no more and no fewer. Sorting both lists makes the
        // comparison ignore order.
        Assert.Equal(Enum.GetNames(typeof(Localize.Languages)).OrderBy(n => n), files.Select(Path.GetFileNameWithoutExtension).OrderBy(n => n));
        foreach (string file in files)
        {
            string[] lines = File.ReadAllLines(file);
            Localize.Instance.ChangeLanguage(Path.GetFileNameWithoutExtension(file));
            // For every Messages field, each file must have exactly one line starting with
            // "name,", and the text the game returns is everything after that first comma.
            foreach (var f in typeof(Messages).GetFields())
                Assert.Equal(Assert.Single(lines, l => l.StartsWith(f.Name + ",")).Substring(f.Name.Length + 1), Localize.Instance.GetTextValue(f.Name));
        }
        Localize.Instance.ChangeLanguage("English");
        // This English message has a comma of its own, so it proves only the first comma splits
        // key from text.
        Assert.Equal("If you like the game, would you please leave a review?", Localize.Instance.GetTextValue("if_you_like_this_game"));
    }
}

/// <summary>Stats: the figures as the page writes them.</summary>
public class StatRuleTests
{
    [Fact]
    public void AverageIsWholeScoresPerGameAndZeroBeforeAnyGame()
    {
        Game.Start();
        // Before any game the average is "0", not a division by zero.
        Assert.Equal("0", Stat.GetAVG());
        PlayerPrefs.SetInt("stat_TotalScore", 7);
        PlayerPrefs.SetInt("stat_GamePlayed", 2);
        // 7 points over 2 games is 3.5, which is written as the whole number "3".
        Assert.Equal("3", Stat.GetAVG());
    }

    [Fact]
    public void TimeSpentCountsHoursPastADayThenMinutesThenSeconds()
    {
        Game.Start();
        // 90000 s is exactly 25 h, so hours do not wrap into days. 125 s is "2m 5s" with no hours
        // part, and 5 s has no minutes part either.
        Assert.Equal(new[] { "25h 0m 0s", "2m 5s", "5s" }, new[] { 90000, 125, 5 }.Select(s =>
        {
            PlayerPrefs.SetInt("stat_TimeSpent", s);
            return Stat.GetTimeSpent();
        }));
    }
}

/// <summary>More games: the cache on the first and a later start, and the carousel's snap and taps.</summary>
public class MoreGamesRuleTests
{
    /// <summary>
    /// The test sets this environment variable to point the game at the local server started below.
    /// </summary>
    const string Server = "SWIPEROO_MORE_GAMES_SERVER";

    [Fact]
    public void FirstStartCachesTheBundledListLaterStartsTheServers()
    {
        Game.Start();
        Game.Play("wait 0.5");
        string cache = Path.Combine(Game.DataPath, "_MoreGames"), json = Path.Combine(cache, "games.json");
        // On a first start the bundled games.json is copied into the data folder unchanged, and
        // its four images are cached in _ActiveDir.
        Assert.Equal(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "_MoreGames", "games.json")), File.ReadAllText(json));
        Assert.Equal(new[] { "dotflip", "hoppity", "stackle", "swiperoo" }, Directory.GetFiles(Path.Combine(cache, "_ActiveDir")).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n));

        // The server folder is found by walking up four levels from the test build output.
        string folder = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/MoreGamesServer"));
        // Port 0: the system gives a free one, which the server prints once it listens.
        var server = Process.Start(new ProcessStartInfo("python3", $"-u -m http.server 0 --bind 127.0.0.1 --directory {folder}") { RedirectStandardOutput = true, RedirectStandardError = true });
        string old = Environment.GetEnvironmentVariable(Server);
        try
        {
            // The first stdout line must contain "port N". If it does not, the regex yields an
            // empty port.
            string port = Regex.Match(server.StandardOutput.ReadLine(), @"port (\d+)").Groups[1].Value;
            Environment.SetEnvironmentVariable(Server, $"http://127.0.0.1:{port}/");
            Game.Restart(Game.DataPath);
            // Polls for up to 300 × 0.1 s of game time until the cached list contains the game
            // that only the server lists.
            for (int i = 0; i < 300 && !File.ReadAllText(json).Contains("tiltrun"); i++) Game.Play("wait 0.1");
        }
        finally
        {
            // The finally block stops the server and restores the variable even when polling
            // fails, so later tests see the bundled list.
            server.Kill();
            server.WaitForExit();
            Environment.SetEnvironmentVariable(Server, old);
        }
        // The server's common/more.php, served as a static file, must become the new cache byte
        // for byte, together with that game's image.
        Assert.Equal(File.ReadAllText(Path.Combine(folder, "common", "more.php")), File.ReadAllText(json));
        Assert.True(File.Exists(Path.Combine(cache, "_ActiveDir", "tiltrun.png")));
    }

    [Fact]
    public void ListWithOneOtherGameShowsItsOneCard()
    {
        Game.Start();
        Game.Play("wait 0.5");
        string json = Path.Combine(Game.DataPath, "_MoreGames", "games.json");
        // Keeps the first two lines, drops a trailing comma and closes the array and object,
        // leaving a list with a single game.
        File.WriteAllText(json, string.Join("\n", File.ReadLines(json).Take(2)).TrimEnd(',') + "]}");
        Game.Play("click Navigation.LoadLevel MoreGames", "wait 1", "tap 540 960");
        Assert.Single(GameObject.Find("SlideView").transform.Cast<Transform>());
        Assert.Equal(new[] { "Application: open https://play.google.com/store/apps/details?id=com.example.hoppity" }, Game.Printed("Application: open "));
    }

    [Fact]
    public void CarouselSnapsToTheNearestCardAndOnlyATapOpensIt()
    {
        Game.Start();
        // A 400-pixel drag to the left must not count as a tap, so nothing opens.
        Game.Play("wait 0.5", "click Navigation.LoadLevel MoreGames", "wait 1", "drag -400");
        Assert.Empty(Game.Printed("Application: open "));
        Game.Play("wait 1");
        // After a second the view settles at about -320, the nearest card stop for a 400-pixel
        // drag.
        Assert.InRange(((RectTransform)GameObject.Find("SlideView").transform).anchoredPosition.x, -321, -319);
        Transform dots = GameObject.Find("Pagination").transform;
        // The second dot takes the highlight colour, which marks the card now in view.
        Assert.Equal(Colors.RGB(26, 188, 156), dots.GetChild(1).Find("Image").GetComponent<Image>().color);
        Game.Play("tap 540 960");
        Assert.Equal(new[] { "Application: open https://play.google.com/store/apps/details?id=com.example.stackle" }, Game.Printed("Application: open "));
    }
}

/// <summary>Pop-ups: the rate prompt asks once ever; the exit pop-up's YES quits.</summary>
public class PopUpRuleTests
{
    [Fact]
    public void RatePromptFromALastScoreOfTwentyOrMoreAndOnlyOnce()
    {
        // Each pass starts fresh. A last score of 19 shows no prompt and 25 shows it, and the
        // world from the 25 pass carries on below.
        foreach (var (last, title) in new[] { (19, null), (25, "RATE") })
        {
            Game.Start();
            PlayerPrefs.SetInt("lastScore", last);
            RateApp.CheckForReviewApp();
            Game.Play("wait 1");
            Assert.Equal(title, Game.Text("UITitle"));
        }
        Game.Play("click Notification.Close", "wait 1");
        // After Close and a restart on the same data, the saved last score is still 25, yet the
        // prompt must not appear again.
        Game.Restart(Game.DataPath);
        RateApp.CheckForReviewApp();
        Game.Play("wait 1");
        Assert.Null(Game.Text("UITitle"));
    }

    [Fact]
    public void ExitPopUpYesQuits()
    {
        Game.Start();
        Notification.Notify.ShowExitPopUp(Messages.exit, Messages.are_you_sure);
        Game.Play("wait 0.5");
        Assert.Equal(new[] { "EXIT", "YES", "NO" }, new[] { "UITitle", "UISubmitText", "UICancelText" }.Select(Game.Text));
        Game.Play("click Notification.Submit");
        // YES sets Engine.quit and prints exactly one quit line.
        Assert.True(Engine.quit);
        Assert.Single(Game.Printed("Application: quit"));
    }
}

/// <summary>Navigation: the services that live on across loads stay single.</summary>
public class NavigationRuleTests
{
    [Fact]
    public void ServicesHaveNoDuplicatesAfterLoads()
    {
        Game.Start();
        // These references are taken before the loads and compared afterwards, so a replaced
        // instance fails the test even when only one remains.
        object[] first = { Navigation.Instance, Localize.Instance, JSONService.Instance, Notification.Notify };
        Game.Play("click Navigation.LoadLevel Stat", "wait 1", "click StatPage.Back", "wait 1", "click Navigation.LoadLevel GamePlay", "wait 1");
        Assert.Equal("GamePlay", Application.loadedLevelName);
        Assert.Equal(first, new object[] { Navigation.Instance, Localize.Instance, JSONService.Instance, Notification.Notify });
        // Counts live objects carrying each component. Exactly one must remain after three scene
        // loads.
        void Single<T>() => Assert.Single(Engine.objects, o => o.GetComponent<T>() != null);
        Single<Navigation>();
        Single<Localize>();
        Single<JSONService>();
        Single<Notification>();
    }
}
