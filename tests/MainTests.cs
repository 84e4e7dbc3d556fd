/*
 * Plays the Main scene through host commands and checks board sizes, the joining rule, shuffling,
 * winning, stars, pausing, time-out, challenge patterns, posting to the server and effects. The
 * helpers find tiles by row and column and start a round from the Title scene. They also give
 * tiles chosen pictures to build exact layouts, and clear a board by tapping matching pairs. The
 * tile list is fetched again after each tap, because cleared tiles disappear from it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class MainTests : GameTest
{
    static PicItem[] tiles() { return UnityEngine.Object.FindObjectsOfType<PicItem>(); }
    static PicItem tile(int r, int c) { return tiles().FirstOrDefault(p => p.getX() == r && p.getY() == c); }
    /// <summary>
    /// Sorting by row times 100 plus column gives row-major order, since columns stay below 100.
    /// </summary>
    static int[] pictures() { return tiles().OrderBy(p => p.getX() * 100 + p.getY()).Select(p => p.getPicIndex()).ToArray(); }

    /// <summary>Starts a round of that mode and level from the title.</summary>
    static void start(int mode, int level = 1)
    {
        Engine.load("Title");
        Config.setGameMode(mode);
        Config.setCurrentLevel(level);
        run("click TitleCanvasHandler ClickStart " + mode);
    }

    /// <summary>Gives every tile a picture of its own, but for the listed cells.</summary>
    static void setPictures(params (int r, int c, int pic)[] cells)
    {
        // Filler pictures count up from 100, so no two filler tiles match and none matches a
        // listed picture.
        int k = 100;
        foreach (var p in tiles()) p.loadPic(k++, p.getX(), p.getY());
        foreach (var (r, c, pic) in cells) tile(r, c).loadPic(pic, r, c);
    }

    /// <summary>Taps equal pictures until the board is empty; returns the pairs cleared.</summary>
    static int clearBoard()
    {
        int done = 0;
        // Each pass clears at most one pair and then starts again with a fresh tile list. The loop
        // ends when the board is empty or a pass clears nothing.
        for (bool cleared = true; cleared && tiles().Length > 0; done++) {
            cleared = false;
            var all = tiles();
            // All ordered pairs of different tiles with the same picture are tried in turn. A pair
            // that cannot be joined leaves both tiles in place, and the next pair is tried.
            foreach (var (a, b) in all.SelectMany(a => all.Where(b => b != a && b.getPicIndex() == a.getPicIndex()).Select(b => (a, b)))) {
                run($"tap {a.getX()} {a.getY()}", $"tap {b.getX()} {b.getY()}");
                // A tile that was cleared compares equal to null, which marks success. The loop
                // then breaks because the list no longer matches the board.
                if (cleared = a == null) break;
            }
        }
        return done;
    }

    [Fact]
    public void RoundsStartWithTheirSecondsPicturesBoardAndLabel()
    {
        start(0);
        run("wait 1");
        // One second into a normal round of mode 0 level 1, the clock reads 4:19, over 112 tiles
        // with pictures up to 20 on the 16:9 board.
        Assert.Equal("4:19", text("timeSecondTxt"));
        Assert.Equal("Level: 1 (Normal)", text("txtLevel0"));
        Assert.Equal(112, tiles().Length);
        Assert.Equal(20, tiles().Max(p => p.getPicIndex()));
        Assert.Equal("board 16:9(Clone)", find<PicBoard>().gameObject.name);

        // The 4:3 aspect picks the other board prefab when the next round starts.
        Camera.screenAspect = 4f / 3f;
        start(1);
        run("wait 400");
        Assert.Equal("board 4:3(Clone)", find<PicBoard>().gameObject.name);
        // Mode 1 shows no timeline, save-me or fail panel even after 400 seconds.
        Assert.False(active("timeLine") || active("saveMePanel") || active("failPanel"));

        start(2, 3);
        run("wait 1");
        Assert.Equal("3:39", text("timeSecondTxt"));
        Assert.Equal(44, tiles().Length);
        Assert.Equal(13, tiles().Max(p => p.getPicIndex()));
        // Challenge level 3 fills only rows 1, 4, 5 and 8.
        Assert.All(tiles(), p => Assert.Contains(p.getX(), new[] { 1, 4, 5, 8 }));
    }

    // the joining rule's corner cases
    [Fact]
    public void EqualPicturesClearOnlyWhenThreeSegmentsJoinThem()
    {
        start(0);
        // Layout: (2,2) and (2,3) differ. (4,5) and (6,5) are blocked by (5,5), which holds
        // picture 4. (1,1) and (1,14) lie at the two ends of row 1. (4,6) and (5,7) need the cell
        // at (5,6).
        setPictures((8, 13, 1), (8, 14, 1), (4, 5, 2), (6, 5, 2), (1, 1, 3), (1, 14, 3), (5, 5, 4), (5, 6, 4), (4, 6, 5), (5, 7, 5), (2, 2, 6), (2, 3, 7));
        // The blocked pair scores nothing: the second tap leaves (6,5) selected and (4,5) back to
        // idle.
        run("tap 2 2", "tap 2 3", "tap 4 5", "tap 6 5");
        Assert.Equal(0, GameManager.instance.getScore());
        Assert.Equal("PicSelected", tile(6, 5).GetComponent<Animator>().state);
        Assert.Equal("PicIdle", tile(4, 5).GetComponent<Animator>().state);
        // Clearing (5,5) and (5,6) opens the path (4,5)-(5,5)-(6,5) and the bend
        // (4,6)-(5,6)-(5,7). Four pairs give a score of 4 and 112 - 8 = 104 tiles.
        run("tap 1 1", "tap 1 14", "tap 5 5", "tap 5 6", "tap 4 5", "tap 6 5", "tap 4 6", "tap 5 7");
        Assert.Equal(4, GameManager.instance.getScore());
        Assert.Equal(104, tiles().Length);
        Assert.NotNull(tile(2, 2));
        Assert.NotNull(tile(2, 3));
    }

    [Fact]
    public void StuckBoardIsShuffled()
    {
        start(0);
        // The top and bottom rows pair up across the board, where no three segments reach.
        setPictures(Enumerable.Range(2, 11).SelectMany(c => new[] { (1, c, c), (8, c + 1, c) }).Append((4, 5, 50)).Append((4, 6, 50)).ToArray());
        // The two 50s are left out because clearing removes them.
        var before = pictures().Where(p => p != 50).ToArray();
        run("tap 4 5", "tap 4 6", "wait 0.5");
        Assert.NotEqual(before, pictures());
        // The shuffle keeps the same pictures in a new order, and each sprite is renamed to match
        // its new index.
        Assert.Equal(before.OrderBy(p => p), pictures().OrderBy(p => p));
        Assert.All(tiles(), p => Assert.Equal("pics/animal2/" + p.getPicIndex(), p.GetComponent<SpriteRenderer>().sprite.name));
    }

    [Fact]
    public void ClearedBoardWinsWithStarsBonusesAndNextLevel()
    {
        start(2, 3);
        int rubies = Config.getRuby();
        // 44 tiles clear as 22 pairs.
        Assert.Equal(22, clearBoard());
        Assert.True(active("winPanel"));
        run("wait 4");
        Assert.True(active("star 0") && active("star 1") && active("star 2"));
        Assert.Equal(new[] { "+3", "+1", "+3" }, new[] { text("bonus 0"), text("bonus 1"), text("bonus 2") });
        // The seven rubies are the sum of the three bonuses: 3 + 1 + 3.
        Assert.Equal(rubies + 7, Config.getRuby());
        Assert.True(logged("sound victory"));
        run("click GameManager ClickNextLevel");
        Assert.Equal("Level: 4 (Normal)", text("txtLevel0"));
        run("click GameManager ClickHome");
        Assert.Equal("Title", Engine.sceneName);
    }

    // stars by the seconds left
    [Fact]
    public void StarsFollowTheSecondsLeft()
    {
        // Waiting 170 seconds before clearing challenge level 3 leaves two stars, and waiting 195
        // leaves one; mode 1 has no clock and always earns three here.
        foreach (var (wait, stars) in new[] { (170, 2), (195, 1) }) {
            start(2, 3);
            run("wait " + wait);
            clearBoard();
            run("wait 3");
            Assert.Equal(stars, Enumerable.Range(0, 3).Count(i => active("star " + i)));
        }
        start(1);
        clearBoard();
        run("wait 3");
        Assert.Equal(3, Enumerable.Range(0, 3).Count(i => active("star " + i)));
    }

    [Fact]
    public void PauseStopsTheClockAndThePauseMenuWorks()
    {
        start(0);
        run("wait 2", "click GameManager pauseGame", "wait 5");
        Assert.True(active("pausedPanel"));
        Assert.Equal("Level 1", text("pausedTxtLevel0"));
        // Two seconds of play go by and then five paused seconds, yet the clock has moved only one
        // second from 4:19.
        Assert.Equal("4:18", text("timeSecondTxt"));
        // The log is cleared so that only the effects of the pause menu are compared.
        Engine.log.Clear();
        run("toggle PausedHandler tgSound off", "click PausedHandler ClickToggleSound tgSound", "click GameManager showBuyMoreRuby",
            "toggle PausedHandler tgMusic off", "click PausedHandler ClickToggleMusic tgMusic",
            "toggle PausedHandler tgMusic on", "click PausedHandler ClickToggleMusic tgMusic",
            "click PausedHandler ClickRateUs", "click PausedHandler ClickShareFacebook", "click GameManager continueGame", "wait 1");
        // With sound off, the clicks log no touch sounds. Turning music off and back on logs
        // bgMusic once.
        Assert.Equal(new[] { "sound bgMusic", "open " + Config.rateWebURL, "open " + Config.facebookShareURL }, Engine.log);
        Assert.Equal("off", PlayerPrefs.GetString("sound_on"));
        Assert.Equal("4:17", text("timeSecondTxt"));
        Assert.False(active("pausedPanel"));
        run("click PlaySound playBattleMusic", "toggle PausedHandler tgMusic off", "click PausedHandler ClickToggleMusic tgMusic");
        // Turning music off also stops the battle music that was started.
        Assert.True(logged("sound bgBattle stopped"));
    }

    [Fact]
    public void TimeOutOffersExtraTimeOnceThenFails()
    {
        // Difficulty 4 shortens the round, so the save-me offer comes within 140 seconds.
        Config.setGameDifficulty(4);
        start(0);
        run("wait 140");
        Assert.True(active("saveMePanel"));
        run("click GameManager addMoreTime 20", "click GameManager closeSaveMePanel", "click GameManager processContinueGame", "wait 1");
        // The 20 extra seconds show 0:19 after one more second.
        Assert.Equal("0:19", text("timeSecondTxt"));
        Assert.False(active("failPanel"));
        run("wait 19");
        // When the extra time runs out, the round fails without a second save-me offer.
        Assert.True(active("failPanel"));
        Assert.False(active("saveMePanel"));
        Assert.True(logged("sound gameOver"));
        run("wait 1");
        // By then no _showAds call is left pending.
        Assert.False(GameManager.instance.IsInvoking("_showAds"));
    }

    [Fact]
    public void EachChallengeLevelLaysItsPattern()
    {
        // Levels 1 to 22 run up to the mode 2 maximum.
        for (int level = 1; level <= 22; level++) {
            start(2, level);
            int[,] cells = GameManager.instance.generateChallengePicInfos();
            int marked = cells.Cast<int>().Sum();
            Assert.True(marked > 0);
            // An odd count of marked cells loses one cell, so the tile count stays even.
            Assert.Equal(marked - marked % 2, tiles().Length);
            Assert.All(tiles(), p => Assert.Equal(1, cells[p.getX(), p.getY()]));
        }
    }

    [Fact]
    public void OnlyAnUnpausedRoundIsSentToTheServer()
    {
        var app = startServer();
        try {
            Engine.load("Title");
            AccountManager.instance.register("player1", "secret", "p@x.com");
            // Asks the local server for an opponent record; its reply shows whether a round has
            // been stored.
            string opponent() => new HttpClient().PostAsync(Scenes.apiURL + "getrecord/nobody/22", new FormUrlEncodedContent(new Dictionary<string, string>()))
                .Result.Content.ReadAsStringAsync().Result;
            start(2);
            // This round was paused and continued, so when it runs out nothing is posted.
            run("click GameManager pauseGame", "click GameManager continueGame", "wait 230");
            Assert.True(active("saveMePanel"));
            Assert.Contains("No opponent found", opponent());
            run("click GameManager ClickHome");
            start(2);
            run("wait 230");
            // The unpaused round posts its record, and the reply now carries it.
            Assert.Contains("\"chall_index\":\"1\"", opponent());
        } finally {
            // The server is stopped in finally, so a failed assertion does not leave it running.
            app.StopAsync().Wait();
        }
    }

    [Fact]
    public void EffectsVanishAfterThreeSecondsAndBackgroundFollowsMode()
    {
        start(2);
        Assert.Equal("bg/bg2", find<SpriteRenderer>("background").sprite.name);
        run($"tap {tiles()[0].getX()} {tiles()[0].getY()}", "wait 2.9");
        // The focus effect is still there at 2.9 seconds and gone by 3.1.
        Assert.Single(Engine.all(), g => g.name == "focusEffect(Clone)");
        run("wait 0.2");
        Assert.DoesNotContain(Engine.all(), g => g.name == "focusEffect(Clone)");
        start(3);
        // Mode 3 picks one of two backgrounds; the random seed set by GameTest fixes which one.
        Assert.Contains(find<SpriteRenderer>("background").sprite.name, new[] { "bg/bg0", "bg/bg1" });
    }
}
