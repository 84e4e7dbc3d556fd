/*
 * Tests battle mode: access from the title, matchmaking failures, one player's recorded round
 * served as another's opponent, and seeded rankings, legends, awards and caching. Each test starts
 * its own server, some with a seed file and a fixed week, and stores it in app so Dispose can stop
 * it. score clears pairs by tapping matching PicItems until the score rises by n. battle switches
 * to a fresh device, logs in or registers, and opens the Battle scene. Player state lives in
 * statics such as Config and AccountManager, so the tests set and read them directly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static AccountTests;

public class BattleTests : GameTest
{
    /// <summary>
    /// Set inside each test rather than by an initializer, because seeded passes arguments; Dispose
    /// expects every test to set it.
    /// </summary>
    Microsoft.AspNetCore.Builder.WebApplication app;

    public override void Dispose()
    {
        app.StopAsync().Wait();
        base.Dispose();
    }

    // Clears n pairs of the board.
    static void score(int n)
    {
        var gm = GameManager.instance;
        // The goal is fixed once. Each pass rescans the live PicItems, and FindObjectsOfType skips
        // destroyed ones, so cleared pieces drop out.
        for (int goal = gm.getScore() + n; gm.getScore() < goal;) {
            var all = UnityEngine.Object.FindObjectsOfType<PicItem>();
            int s = gm.getScore();
            foreach (var a in all) foreach (var b in all) {
                // The score check stops further taps once a pair has scored in this pass, since
                // the array still holds the pieces just cleared; so each pass clears at most one
                // pair.
                if (gm.getScore() == s && a != b && a.getPicIndex() == b.getPicIndex()) run($"tap {a.getX()} {a.getY()}", $"tap {b.getX()} {b.getY()}");
            }
        }
    }

    // A new device: the player logs in (or registers) and opens Battle.
    static void battle(string name, string method = "ClickLogin")
    {
        device();
        account(method, name);
        run("click SelectModeUI ClickLoadBattle", "wait 0.2");
    }

    [Fact]
    public void BattleOpensForLoggedInPlayersElseTheAccountPanel()
    {
        app = startServer();
        device();
        // A guest sees accountPanel instead, and ClickBattle likewise leaves the game on Title.
        run("click SelectModeUI ClickLoadBattle", "wait 0.1");
        Assert.True(active("accountPanel"));
        run("click accountPanel SetActive false", "click SelectModeUI ClickBattle", "wait 0.1");
        Assert.True(active("accountPanel") && Engine.sceneName == "Title");
        account("ClickRegister", "bob12");
        run("click SelectModeUI ClickLoadBattle", "wait 0.1");
        Assert.True(Engine.sceneName == "Battle" && Config.isBattleMode());
    }

    [Fact]
    public void MatchmakingWithoutNetworkOrOpponentShowsMessageAndClose()
    {
        app = startServer();
        battle("bob12", "ClickRegister");
        // Matchmaking with the network off shows the message at once, with a close button.
        run("network off", "click SelectModeUI ClickBattle");
        Assert.Equal(L("netowrk_not_found"), text("infoTxt"));
        Assert.True(active("infoTxt") && active("closeButton"));
        // Reloading Battle with the network back, the server holds no round to match, so the reply
        // is "No opponent found".
        run("network on", "scene Battle", "wait 0.2", "click SelectModeUI ClickBattle", "wait 0.1");
        Assert.True(active("matchingPanel") && active("closeButton") && Engine.sceneName == "Battle");
        Assert.Equal("No opponent found", text("infoTxt"));
    }

    [Fact]
    public void ChallengeRecordIsMetInBattleWithResultRewardsCupsAndListings()
    {
        app = startServer();
        device();
        account("ClickRegister", "alice1");
        Config.setGameMode(2);
        // alice's level 3 round, one pair cleared and played until saveMePanel, becomes the only
        // record on the server, which is why bob's battle below picks level 3.
        run("click TitleCanvasHandler ClickChooseLevel 3", "click TitleCanvasHandler ClickStart 2", "wait 0.1");
        score(1);
        run("wait 226");
        Assert.True(active("saveMePanel"));

        battle("bob12", "ClickRegister");
        run("click SelectModeUI ClickBattle", "wait 0.1");
        Assert.True(active("battleStartUI") && Config.getCurrentLevel() == 3);
        Assert.Equal("bob12 alice1", text("start username 0") + " " + text("start username 1"));
        run("wait 3");
        Assert.False(active("battleStartUI"));
        score(2);
        run("wait 1.5");
        Assert.Equal("3:39", text("timeSecondTxt"));
        Assert.Equal(1, GameRecorder.instance.getLastDollar());
        Assert.Equal("2", text("myDollarTxt"));
        Assert.Equal("30", text("myRubyTxt"));
        // The weekend doubles the ruby reward: 2 on Saturday or Sunday, else 1.
        int bonus = DateTime.Now.DayOfWeek == DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? 2 : 1;
        run("wait 228");
        Assert.Equal("2 1", text("end dollar 0") + " " + text("end dollar 1"));
        Assert.True(active("winner me") && !active("winner opponent") && active("replayButton"));
        // Ruby, experience and cups gained; on a weekday this reads "+1 +2 +3" and the rubies
        // total 31.
        Assert.Equal($"+{bonus} +2 +3", text("moreRubyTxt") + " " + text("moreExpTxt") + " " + text("moreCupsTxt"));
        Assert.Equal(30 + bonus, Config.getRuby());
        Assert.Equal(3, Config.weeklyCups);
        run("click BattleEndGUI ClickBack", "wait 0.2");
        // bob's 3 cups put him first in the weekly ranking, marked as the current player.
        Assert.Equal("bob12 <color=#4BFF04FF>(You)</color>", text("rank 0 usernameTxt"));
        Assert.Equal("3", text("rank 0 cupsTxt"));

        battle("alice1");
        // alice's list shows her recorded round lost to bob, costing her a cup.
        Assert.Equal("bob12 " + L("you_lost") + " -1", text("BattleBox 0 opponentUsernameTxt") + " " + text("BattleBox 0 battleStatusTxt") + " " + text("BattleBox 0 cupsTxt"));
        Assert.Equal("alice1 <color=#4BFF04FF>(You)</color>", text("rank 1 usernameTxt"));
        Assert.Equal("0", text("rank 1 cupsTxt"));

        // alice meets bob's battle record and loses
        run("click SelectModeUI ClickBattle", "wait 240");
        Assert.Equal("bob12", text("start username 1"));
        Assert.True(active("winner opponent"));
        // A loss gives no rubies and takes one experience point and one cup.
        Assert.Equal("+0 -1 -1", text("moreRubyTxt") + " " + text("moreExpTxt") + " " + text("moreCupsTxt"));
        Assert.Equal(-1, Config.weeklyCups);
        run("click BattleEndGUI ClickReplay", "wait 0.1");
        Assert.True(active("battleStartUI"));
        Assert.Equal("bob12", text("start username 1"));
    }

    // A server in week 2026-51; carol (u0) and p1 to p20 have cups in it and two earlier weeks; p1 recorded a level 1 round.
    void seeded()
    {
        // Builds users u0 to u20, with u0 named carol; for example i = 3 gives
        // {"user_id":"u3","username":"p3","user_pass":"secret"}.
        string users = string.Join(",", Enumerable.Range(0, 21).Select(i => $"{{\"user_id\":\"u{i}\",\"username\":\"{(i == 0 ? "carol" : "p" + i)}\",\"user_pass\":\"secret\"}}"));
        // p1 to p20 get 51 to 70 cups this week, so p20 ranks first with 70 and p1 is the
        // twentieth row.
        string week = string.Join(",", Enumerable.Range(1, 20).Select(i => $"\"u{i}\":{50 + i}"));
        string file = Path.GetTempFileName();
        File.WriteAllText(file, $"{{\"users\":[{users}],\"records\":[{{\"user_id\":\"u1\",\"chall_index\":\"1\",\"replay_data\":\"0,1,30|231,2,30\"}}],\"cups\":{{\"2026-51\":{{{week}}},\"2026-50\":{{\"u0\":90,\"u1\":120,\"u2\":10}},\"2026-49\":{{\"u5\":200}}}},"
            + "\"battles\":{\"u0\":[{\"username\":\"p1\",\"avatar_url\":\"0\",\"is_win\":1,\"cups\":3},{\"username\":\"p2\",\"avatar_url\":\"0\",\"is_win\":0,\"cups\":-1}]}}");
        app = startServer("--seed", file, "--week", "2026-51");
        // The file is deleted right after startServer returns, so the test relies on the seed
        // being read at start.
        File.Delete(file);
        battle("carol");
    }

    [Fact]
    public void BattleSceneListsBattlesRankingsLegendsAndAwards()
    {
        seeded();
        // The two seeded battles are listed in reverse order, p2 first, and no third box is shown.
        Assert.Equal(new[] { "p2", L("you_lost"), "-1", "p1", L("you_won"), "+3" },
            new[] { "0 opponentUsernameTxt", "0 battleStatusTxt", "0 cupsTxt", "1 opponentUsernameTxt", "1 battleStatusTxt", "1 cupsTxt" }.Select(n => text("BattleBox " + n)));
        Assert.False(active("BattleBox 2"));
        Assert.Equal(new[] { "1", "p20", "70" }, new[] { "rankTxt", "usernameTxt", "cupsTxt" }.Select(n => text("rank 0 " + n)));
        Assert.Equal("p1", text("rank 19 usernameTxt"));
        // carol has no cups in 2026-51, so she has no rank.
        Assert.Equal(L("no_rank_round"), text("myRankTxt"));
        Assert.True(active("noRankNotice"));
        run("click previousCupsPanel SetActive true", "click legendCupsPanel SetActive true", "click myCupsPanel SetActive true");
        // In the previous week, 2026-50, p1 leads with 120 and carol is second with 90.
        Assert.Equal(new[] { "1", "p1", "120", "2", "carol <color=#4BFF04FF>(You)</color>", "90" },
            new[] { "0 rankTxt", "0 usernameTxt", "0 cupsTxt", "1 rankTxt", "1 usernameTxt", "1 cupsTxt" }.Select(n => text("previous " + n)));
        Assert.False(active("previous 3"));
        // Legends hold the top player of each past week: p1 with 120 in 2026-50 and p5 with 200 in
        // 2026-49.
        Assert.Equal(new[] { "#1", "p1", "#1", "p5", "200" }, new[] { "0 rankTxt", "0 usernameTxt", "1 rankTxt", "1 usernameTxt", "1 cupsTxt" }.Select(n => text("legend " + n)));
        // carol's second place in 2026-50 is counted as one award at index 1.
        Assert.Equal(new[] { "0", "1", "0", "0", "0", "0" }, Enumerable.Range(0, 6).Select(i => text("award " + i)));
        run("click BattleCanvasHandler ClickBack", "wait 0.1");
        Assert.Equal("Title", Engine.sceneName);

        // the game restarts with carol still logged in
        string file = PlayerPrefs.path = Path.GetTempFileName();
        PlayerPrefs.Save();
        Engine.reset();
        PlayerPrefs.load(file);
        LIPBattle.UserData.user_id = "";
        Engine.load("Title");
        run("click SelectModeUI ClickLoadBattle", "wait 0.2", "click previousCupsPanel SetActive true");
        Assert.Equal("carol <color=#4BFF04FF>(You)</color>", text("previous 1 usernameTxt"));
        File.Delete(file);
        PlayerPrefs.path = null;
    }

    [Fact]
    public void OpponentReplayStopsWithTheBattleClock()
    {
        seeded();
        // the matching panel is closed before the reply: the reply is dropped
        find<SelectModeUI>().ClickBattle();
        find<SelectModeUI>().ClickCloseMatching();
        run("wait 6");
        Assert.True(Engine.sceneName == "Battle" && !active("closeButton"));
        // 3.1 s gets past the 3 s start screen before the pair is cleared.
        run("click SelectModeUI ClickBattle", "wait 3.1");
        score(1);
        run("wait 240");
        Assert.Equal("1 1", text("end dollar 0") + " " + text("end dollar 1"));
        Assert.True(active("winner me") && !active("winner opponent"));
        Assert.Equal("+3", text("moreCupsTxt"));
        Assert.Equal(3, Config.weeklyCups);
        // Same as above for a replay from the end screen: after closing, the end screen stays and
        // no new start screen opens.
        find<BattleEndGUI>().ClickReplay();
        find<BattleEndGUI>().ClickCloseMatching();
        run("wait 6");
        Assert.True(active("winner me") && !active("battleStartUI"));
    }

    [Fact]
    public void AwardIsCountedOncePerNewWeekAndRankingIsCachedTenMinutes()
    {
        seeded();
        // Local cups of 5 and a zero last send time; the ranking still shows the server's 0 for
        // carol at first.
        Config.weeklyCups = 5;
        AccountManager.lastSendingBattleResultTime = 0;
        run("scene Battle", "wait 0.2", "click myCupsPanel SetActive true");
        Assert.Equal("0", text("myCupsTxt"));
        Assert.Equal("1", text("award 1"));
        Assert.Equal(5, Config.weeklyCups);
        // 601 s is just past ten minutes, so the next load fetches the ranking again and shows 5.
        PlayerPrefs.SetInt("weeklycup_last_update", Config.getCurrentTimeStamp() - 601);
        run("scene Battle", "wait 0.2");
        Assert.Equal("5", text("myCupsTxt"));

        // Going back to 2026-50 makes the next load see a new week: the award at index 1 goes from
        // 1 to 2, cups reset to 0 and the week id moves to 2026-51.
        AccountManager.currentWeeklyCupsId = "2026-50";
        AccountManager.lastSendingBattleResultTime = 0;
        PlayerPrefs.SetInt("weeklycup_last_update", 0);
        run("scene Battle", "wait 0.2", "click myCupsPanel SetActive true");
        Assert.Equal("0", text("myCupsTxt"));
        Assert.Equal("2", text("award 1"));
        Assert.Equal(0, Config.weeklyCups);
        Assert.Equal("2026-51", AccountManager.currentWeeklyCupsId);
        // 80 cups beat p20's 70, so carol ranks first.
        Config.weeklyCups = 80;
        run("scene Battle", "wait 0.2");
        Assert.Equal(L("your_rank_2dot") + "1", text("myRankTxt"));
        Assert.False(active("noRankNotice"));
    }
}
