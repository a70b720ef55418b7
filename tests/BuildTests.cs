using Xunit;

/// <summary>Job 3's records: Stat's figures read back from PlayerPrefs.</summary>
public class StatTests
{
    [Fact]
    public void AverageIsWholeScoresPerGameAndZeroBeforeAnyGame()
    {
        Game.Start();
        Assert.Equal("0", Stat.GetAVG());
        GlobalData.score = 7;
        Stat.SetGamePlayCounts();
        Stat.SetScore();
        Stat.SetGamePlayCounts();
        Assert.Equal("3", Stat.GetAVG());
        Assert.Equal("2", Stat.GetTotalGamePlayed());
    }
}
