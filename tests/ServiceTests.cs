/*
 * xUnit tests that drive the whole game through the Game helper: Start boots it, Round plays a
 * round to game over, and Play runs scripted steps such as clicks, waits, "network off" and "video
 * close". Results are read back from on-screen text (Game.Text), from logged service lines
 * (Game.Printed), from PlayerPrefs and from static fields. Several tests set statics such as
 * AdService.INCENTIVIZE_INTERVAL_COUNT or GlobalData flags directly, so that the next call lands
 * on a chosen case. Every test calls Game.Start before anything else. Game.Restart(Game.DataPath)
 * boots again over the saved data, which is how the tests check what persists.
 */
using System;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>The revive offer after a game over and the rewarded video.</summary>
public class ReviveTests
{
    [Fact]
    public void SixthGameOverOffersReviveAndAWatchedVideoGoesOnFromTheSavedScoreAndSpeed()
    {
        Game.Start();
        for (int i = 0; i < 5; i++) Game.Round();
        Assert.Null(Game.Text("UITitle"));
        // Seeding Random fixes the sequence, so the speed the fourth-point round reaches, saved as
        // 1.8, is the same on every run.
        UnityEngine.Random.InitState(4);
        Game.Round(4);
        Assert.Equal(1.8f, PlayerPrefs.GetFloat("timeReducingSpeed"));
        Assert.Equal("RESUME GAME?", Game.Text("UITitle"));
        Game.Play("click Notification.Submit", "wait 1");
        Assert.Single(Game.Printed("AppLovin: rewarded video plays to the end"));
        // Seven games played: the six rounds plus the revived one, which begins once the video has
        // played to the end.
        Assert.Equal(7, PlayerPrefs.GetInt("stat_GamePlayed"));
        Assert.Null(Game.Text("UITitle"));
        Assert.Equal(4, GlobalData.score);
        Assert.Equal(1.8f, TimeLoader.reducingSpeed);
        // The revived round keeps the saved score of 4, so one more point gives 5, and the Score
        // label follows.
        Game.Score();
        Assert.Equal(5, GlobalData.score);
        Assert.Equal("5", Game.Text("Score"));
    }

    [Fact]
    public void NoOfferOnTheSixthGameOverOfARevivedRoundAndTheCountStartsAgain()
    {
        Game.Start();
        // A count of 5 makes the next check the offering one. With the revival flag set, it
        // instead offers nothing, resets the count to 0 and clears the flag.
        AdService.INCENTIVIZE_INTERVAL_COUNT = 5;
        GlobalData.isRevivalGamePlayPlayed = true;
        Singleton<ContextMenu>.Instance.CheckToOfferReviveOption();
        Game.Play("wait 1");
        Assert.Null(Game.Text("UITitle"));
        Assert.Equal(0, AdService.INCENTIVIZE_INTERVAL_COUNT);
        Assert.False(GlobalData.isRevivalGamePlayPlayed);
    }

    [Fact]
    public void OfferClosesItselfAfterItsCountdownAndAVideoClosedEarlySaysOops()
    {
        Game.Start();
        AdService.INCENTIVIZE_INTERVAL_COUNT = 5;
        Singleton<ContextMenu>.Instance.CheckToOfferReviveOption();
        // At 3.3 s the countdown label reads 2. Three seconds later the offer has closed itself
        // without any click.
        Game.Play("wait 3.3");
        Assert.Equal("2", Game.Text("ReviveCountdown"));
        Game.Play("wait 3");
        Assert.Null(Game.Text("UITitle"));

        AdService.INCENTIVIZE_INTERVAL_COUNT = 5;
        Singleton<ContextMenu>.Instance.CheckToOfferReviveOption();
        // Closing the video before the end and then submitting gives the OOPS notice, leaves the
        // player out of play and counts no game.
        Game.Play("video close", "click Notification.Submit", "wait 1");
        Assert.Equal("OOPS!", Game.Text("UITitle"));
        Assert.Equal("Video cancelled - No bonus life acquired", Game.Text("UITextArea"));
        Assert.False(GlobalData.isInGamePlay);
        Assert.Equal(0, PlayerPrefs.GetInt("stat_GamePlayed"));
    }
}

/// <summary>The banner and the interstitials.</summary>
public class AdTests
{
    [Fact]
    public void BannerShowsOnceTheStoreIsReadyAndAnInterstitialAfterTheThirdGameOver()
    {
        Game.Start();
        Assert.Single(Game.Printed("Soomla: store initialised"));
        Assert.Single(Game.Printed("GoogleMobileAds: banner shown at bottom"));
        Assert.Empty(Game.Printed("Heyzap: banner shown"));
        Game.Round();
        Game.Round();
        Assert.Empty(Game.Printed("interstitial shown"));
        Game.Round();
        Assert.Single(Game.Printed("Heyzap: interstitial shown"));
        // After three rounds there are two fetch lines but only one shown line.
        Assert.Equal(2, Game.Printed("Heyzap: interstitial fetched").Count);
    }

    [Fact]
    public void AfterTheFirstInterstitialTheNextComesSixGameOversLater()
    {
        Game.Start();
        // The first three checks reach the first interstitial. Where is lazy, so the six further
        // checks run only when ToArray enumerates inside the assertion. Each position n counts as
        // shown only if the printed count grew, and only n = 6 does.
        for (int i = 0; i < 3; i++) AdService.CheckToShowInterstitialAd();
        var shownAt = Enumerable.Range(1, 6).Where(n =>
        {
            int before = Game.Printed("interstitial shown").Count;
            AdService.CheckToShowInterstitialAd();
            return Game.Printed("interstitial shown").Count > before;
        });
        Assert.Equal(new[] { 6 }, shownAt.ToArray());
    }

    [Fact]
    public void BannerFallsBackToHeyzapAndTheInterstitialIsFetchedAgainWhenAdMobFailsToLoad()
    {
        Environment.SetEnvironmentVariable("SWIPEROO_NETWORK", "off");
        // The finally clears the variable even if Start throws, so only this start sees the
        // network as off.
        try { Game.Start(); }
        finally { Environment.SetEnvironmentVariable("SWIPEROO_NETWORK", null); }
        Assert.Single(Game.Printed("GoogleMobileAds: banner YOUR_ADMOB_BANNER_UNIT_ID failed to load"));
        Assert.Empty(Game.Printed("GoogleMobileAds: banner has no ad to show"));
        Assert.Single(Game.Printed("Heyzap: banner shown at bottom"));
        // Across Start and these two calls there are three creations and two destructions: each
        // call after the first destroys the existing interstitial and creates a new one.
        AdService.InitInterstitialAd();
        AdService.InitInterstitialAd();
        Assert.Equal(3, Game.Printed("interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID created").Count);
        Assert.Equal(2, Game.Printed("interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID destroyed").Count);
    }

    [Fact]
    public void NothingIsShownOnceAdsAreRemoved()
    {
        Game.Start();
        StoreInventory.CompletePurchase("removead");
        // Restarting over the same data path shows that the purchase is read back at start: no
        // banner, no interstitial after three checks, and no remove_ads button.
        Game.Restart(Game.DataPath);
        for (int i = 0; i < 3; i++) AdService.CheckToShowInterstitialAd();
        Assert.Empty(Game.Printed("banner shown"));
        Assert.Empty(Game.Printed("interstitial shown"));
        Assert.Null(Game.Text("remove_ads"));
    }
}

/// <summary>The remove-ads purchase and restore.</summary>
public class StoreTests
{
    /// <summary>
    /// The same text follows both a cancelled purchase and an unknown item.
    /// </summary>
    const string PurchaseError = "There was a problem during purchase! Please try again.";

    [Fact]
    public void RemoveAdsIsCancelledByTheMarketAndACompletedPurchaseRemovesTheAds()
    {
        Game.Start();
        GameObject bar = Notification.Notify.progressBar;
        // The progress bar is shown while the purchase is pending and hidden once the market
        // answers within a second.
        Game.Play("click IStore.Buy removead");
        Assert.True(bar.activeSelf);
        Game.Play("wait 1");
        Assert.False(bar.activeSelf);
        Assert.Equal(PurchaseError, Game.Text("UITextArea"));
        Assert.Equal("REMOVE ADS", Game.Text("remove_ads"));

        Game.Play("click Notification.Submit", "wait 1");
        // Completing the purchase after the error has been dismissed hides the Heyzap banner and
        // removes the button.
        StoreInventory.CompletePurchase("removead");
        Game.Play("wait 1");
        Assert.Equal("Removed all ADS!!", Game.Text("UITextArea"));
        Assert.Null(Game.Text("remove_ads"));
        Assert.Single(Game.Printed("Heyzap: banner hidden"));
    }

    [Fact]
    public void UnknownItemIsAPurchaseError()
    {
        Game.Start();
        // An unknown item never shows the progress bar; the error notice comes straight away.
        Game.Play("click IStore.Buy gold");
        Assert.False(Notification.Notify.progressBar.activeSelf);
        Game.Play("wait 1");
        Assert.Equal("OOPS!", Game.Text("UITitle"));
        Assert.Equal(PurchaseError, Game.Text("UITextArea"));
    }

    [Fact]
    public void RestoreWithNothingBoughtShowsProgressThenRestoredAllItems()
    {
        Game.Start();
        Game.Play("click IStore.Restore");
        Assert.True(Notification.Notify.progressBar.activeSelf);
        Game.Play("wait 1");
        Assert.Equal("Restored all items!", Game.Text("UITextArea"));
        // Restoring with nothing bought still reports success but leaves removead unowned.
        Assert.False(IStore.CheckItem("removead"));
    }
}

/// <summary>Play Games sign-in, leaderboard and achievements.</summary>
public class CloudTests
{
    [Fact]
    public void SignInShowsTheCloudPanelSendsTheBestScoreAndIsSavedForTheNextStart()
    {
        Game.Start();
        Game.Round(1);
        // The round scores 1, which becomes the best score sent to the leaderboard. Signing in
        // swaps the PLAY button for ACHIEVEMENT.
        Game.Play("click Manage.GoToHome", "wait 2", "click ContextMenu.ShowCloudServicesUI", "wait 1");
        Assert.Single(Game.Printed("Play Games: signed in"));
        Assert.Equal(1, PlayerPrefs.GetInt("CS_IS_LOGGED_IN"));
        Assert.Equal("ACHIEVEMENT", Game.Text("achievement"));
        Assert.Null(Game.Text("play"));
        Game.Play("click CloudService.ShowLeaderBoard");
        Assert.Single(Game.Printed("Play Games: leaderboard YOUR_LEADERBOARD_ID = 1"));
        // The saved CS_IS_LOGGED_IN flag makes the next start sign in again without a click.
        Game.Restart(Game.DataPath);
        Assert.Single(Game.Printed(": signed in as Player"));
    }

    [Fact]
    public void SignInFailureShowsTheNetworkErrorAndTheMenuStays()
    {
        Game.Start();
        // With the network off, sign-in fails, the error text is shown, the menu keeps PLAY and
        // the saved flag stays 0.
        Game.Play("network off", "click ContextMenu.ShowCloudServicesUI", "wait 1");
        Assert.Equal("There was a problem connecting to the network! Try again.", Game.Text("UITextArea"));
        Assert.Equal("PLAY", Game.Text("play"));
        Assert.Null(Game.Text("achievement"));
        Assert.Equal(0, PlayerPrefs.GetInt("CS_IS_LOGGED_IN"));
    }

    [Fact]
    public void AchievementsUnlockOnlyAtExactlyTheMilestoneScores()
    {
        Game.Start();
        Game.Play("click ContextMenu.ShowCloudServicesUI", "wait 0.1");
        // Each score is held for 0.1 s so the watcher sees it. 11 is no milestone, so it unlocks
        // nothing.
        foreach (int s in new[] { 10, 11, 25, 50, 100, 200, 500 })
        {
            GlobalData.score = s;
            Game.Play("wait 0.1");
        }
        // Printed unlocks must match the milestones exactly and in the order they were reached.
        Assert.Equal(new[] { 10, 25, 50, 100, 200, 500 }.Select(s => $"Play Games: achievement YOUR_ACHIEVEMENT_{s}_ID at 100%"),
            Game.Printed("achievement YOUR_"));
        Game.Play("click CloudService.ShowAchievement");
        Assert.Contains("YOUR_ACHIEVEMENT_500_ID = 100%", Game.Printed("Play Games: achievements").Single());
    }
}

/// <summary>Each screen is reported to analytics.</summary>
public class AnalyticsTests
{
    [Fact]
    public void EachScreenIsReported()
    {
        Game.Start();
        // A count of 5 makes the single round pass through the revival screen, which is why
        // "Revival Game Play" sits between "Game Play" and "Game Over".
        AdService.INCENTIVIZE_INTERVAL_COUNT = 5;
        Game.Round();
        foreach (string scene in new[] { "Stat", "Language", "MoreGames" })
            Game.Play("click Navigation.LoadLevel " + scene, "wait 2");
        Assert.Equal(new[] { "Menu", "Game Play", "Revival Game Play", "Game Over", "Stat Scene", "Language", "More Games" }
            .Select(s => "GoogleAnalytics: screen Swiperoo - " + s), Game.Printed("GoogleAnalytics: screen"));
    }
}
