/*
 * Checks the static Config store: English ordinals, levels kept per mode and difficulty and capped
 * at each mode's maximum, dollar targets, ruby and bomb counts, the kept high score, experience
 * levels and weekly award bands. Every test starts from the engine reset done by GameTest, so the
 * 30 rubies these assertions rely on are the starting balance.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ConfigTests : GameTest
{
    [Fact]
    public void DisplayWithSuffixPicksTheEnglishOrdinal()
    {
        // 11 and 112 end in "th" because their last two digits fall in the teens, while 21 takes
        // "st" like 1.
        Assert.Equal(new[] { "1st", "2nd", "3rd", "11th", "112th", "21st" }, new[] { 1, 2, 3, 11, 112, 21 }.Select(n => n.DisplayWithSuffix()));
    }

    [Fact]
    public void LevelsAndTargetsAreKeptPerModeAndDifficultyAndCapped()
    {
        PlayerPrefs.SetInt("game_mode", 1);
        PlayerPrefs.SetInt("game_difficulty", 3);
        // The preferences are written first so that initGameMode reads mode 1 and difficulty 3
        // from them.
        Config.initGameMode();
        Config.increaseCurrentLevel();
        Assert.Equal(2, Config.getLevelByGameMode(1, 3));
        // Adding 30 to level 2 stops at 20, the maximum for mode 1 shown below.
        Config.increaseCurrentLevel(30);
        Assert.Equal(20, Config.getCurrentLevel());
        Config.setGameDifficulty(0);
        // A new difficulty reads its own counter, which starts at 1, while mode 1 at difficulty 3
        // keeps its 20.
        Assert.Equal(1, Config.getCurrentLevel());
        Config.setGameMode(2);
        Config.setCurrentLevel(3);
        Assert.Equal(3, Config.getLevelByCurrentMode(0));
        Assert.Equal(20, Config.getLevelByGameMode(1, 3));
        Assert.Equal(new[] { 16, 20, 22 }, new[] { 0, 1, 2 }.Select(m => Config.getMaxLevel(m)));
        Assert.Equal(new[] { 650, 1195, 2010 }, new[] { 1, 2, 3 }.Select(l => Config.getTargetDollar(l)));
        // With no argument the target follows the current level, which is still 3 here.
        Assert.Equal(2010, Config.getTargetDollar());
    }

    [Fact]
    public void RubiesBombsHighScoreAndExpFollowTheirLimits()
    {
        // 31 is more than the 30 held, so the call is refused and the balance stays the same.
        Assert.False(Config.removeRuby(31));
        Assert.True(Config.removeRuby(30));
        Assert.Equal(0, Config.getRuby());
        Config.removeItemQuantityBomb(3);
        Assert.Equal(2, Config.getItemQuantityBomb());
        Config.removeItemQuantityBomb(2);
        Assert.Equal(0, Config.getItemQuantityBomb());
        // The lower score of 40 does not replace 50.
        Config.setHighScore(50);
        Config.setHighScore(40);
        Assert.Equal(50, Config.getHighScore());
        Config.exp = 99;
        // 99 experience is level 4, with 100 needed; one more point reaches level 5, which needs
        // 144.
        Assert.Equal((4, 100), (Config.levelExp, Config.calculateNextLevel()));
        Config.addExp(1);
        Assert.Equal((5, 144), (Config.levelExp, Config.calculateNextLevel()));
    }

    [Fact]
    public void WeeklyAwardsAreCountedPerRankBand()
    {
        // Each read returns the count for its rank's band. Ranks 2 and 3 count together under 2,
        // for example, and rank 80 counts alone.
        foreach (int rank in new[] { 1, 2, 3, 5, 10, 15, 20, 25, 50, 80 }) Config.addWeeklyCupsAward(rank);
        Assert.Equal(new[] { 1, 2, 2, 2, 2, 1 }, new[] { 1, 2, 5, 15, 25, 80 }.Select(Config.getWeeklyCupsAward));
    }
}
