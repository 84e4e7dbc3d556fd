/*
 * Drives the Title scene: its opening state from saved preferences, settings, language, help
 * pages, gift and free-ruby rewards, platform links, the back key, level choice and start.
 * Preferences written before "scene Title" act as saved state. A "toggle" command sets a Toggle's
 * value, and the "click" after it runs the handler that reads that value.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : GameTest
{
    static bool on(string name) { return find<Toggle>(name).isOn; }

    [Fact]
    public void TitleOpensWithMusicRubiesLevelsAndSavedSwitches()
    {
        PlayerPrefs.SetString("sound_on", "off");
        PlayerPrefs.SetInt("game_difficulty", 3);
        run("scene Title");
        Assert.True(logged("sound bgMusic"));
        // The ruby label shows the starting 30.
        Assert.Equal("30", text("rubyTotalTxt"));
        // Each mode label shows its current level over its maximum: 16, 20 and 22.
        Assert.Equal(new[] { "1/16", "1/20", "1/22" }, new[] { "scoreLevel0", "scoreLevel1", "scoreLevel2" }.Select(text));
        Assert.False(on("tgSound"));
        Assert.True(on("tgMusic"));
        // Saved difficulty 3 turns on the fourth switch, very_hard.
        Assert.Equal(new[] { false, false, false, true, false }, new[] { "easy", "normal", "hard", "very_hard", "super_hard" }.Select(on));
    }

    [Fact]
    public void SettingsSaveDifficultyAndSwitchesThatOutliveAReload()
    {
        // Level 5 is saved for mode 0 at difficulty 3, so it shows once that difficulty is chosen.
        PlayerPrefs.SetInt("mode_0_3_current_level", 5);
        run("scene Title", "click TitleCanvas ClickShowSetting", "click TitleCanvas ClickActivateToggle 3");
        Assert.Equal(3, PlayerPrefs.GetInt("game_difficulty"));
        Assert.True(on("very_hard") && !on("normal"));
        // The level labels keep their old values until the setting panel closes.
        Assert.Equal("1/16", text("scoreLevel0"));
        run("click TitleCanvas ClickCloseSetting");
        Assert.Equal("5/16", text("scoreLevel0"));
        Assert.False(active("settingPanel"));
        run("toggle TitleCanvas tgSound off", "click TitleCanvas ClickToggleSound tgSound",
            "toggle TitleCanvas tgMusic off", "click TitleCanvas ClickToggleMusic tgMusic");
        Assert.True(logged("sound bgMusic stopped"));
        Engine.log.Clear();
        run("scene Title", "click TitleCanvas ClickShowHelp");
        // After reload the saved switches hold: no music starts and the help click plays no touch
        // sound.
        Assert.False(logged("sound bgMusic") || logged("sound touch"));
        Assert.False(on("tgSound") || on("tgMusic"));
        Assert.Equal("5/16", text("scoreLevel0"));
        run("toggle TitleCanvas tgMusic on", "click TitleCanvas ClickToggleMusic tgMusic");
        Assert.True(logged("sound bgMusic"));
    }

    [Fact]
    public void LanguageFollowsTheSystemThenAButtonRepaintsAndSaves()
    {
        var culture = CultureInfo.CurrentUICulture;
        try {
            // With a Vietnamese system culture and no saved code, "vi" is saved and used.
            CultureInfo.CurrentUICulture = new CultureInfo("vi-VN");
            Engine.load("Title");
            Assert.Equal("vi", PlayerPrefs.GetString("lang_code"));
            Assert.Equal("BẮT ĐẦU", text("txt_start"));
            PlayerPrefs.SetString("lang_code", "en");
            // A saved code wins over the system culture on reload.
            Engine.load("Title");
            Assert.Equal("START", text("txt_start"));
        } finally {
            // The culture is restored in finally, so later tests keep it.
            CultureInfo.CurrentUICulture = culture;
        }
        // A language button saves its code, repaints the texts, closes the panel and shows the
        // code.
        run("click TitleCanvas ClickShowSetting", "click languagePanel SetActive true", "click lang_vi ClickMe");
        Assert.Equal("vi", PlayerPrefs.GetString("lang_code"));
        Assert.Equal("BẮT ĐẦU", text("txt_start"));
        Assert.False(active("languagePanel"));
        Assert.Equal("vi", text("langCodeTxt"));
        run("click lang_kr ClickMe");
        Assert.NotEqual(Lang.instance.getText("next_level"), Lang.instance.getText("buy_now"));
    }

    [Fact]
    public void HelpCyclesThreePagesAndCloses()
    {
        run("scene Title", "click TitleCanvas ClickShowHelp");
        foreach (int page in new[] { 0, 1, 2, 0 }) {
            // Only the current page is active, and after page 2 the next click goes back to page
            // 0.
            Assert.Equal(new[] { 0, 1, 2 }.Select(i => i == page), new[] { 0, 1, 2 }.Select(i => active("help " + i)));
            run("click helpPanel clickNextInstruction");
        }
        run("click helpPanel clickClose");
        Assert.False(active("helpPanel"));
    }

    [Fact]
    public void GiftBoxFreeRubyBoxesAndRewardNotificationGiveRubies()
    {
        // The rate link opens at once, but the 30 rubies do not change yet.
        run("scene Title", "click giftBoxPanel ClickShowGift", "click giftBoxPanel ClickRateGiftBox", "wait 0.4");
        Assert.True(logged("open " + Config.rateWebURL));
        Assert.Equal(30, Config.getRuby());
        run("wait 0.2");
        // By 0.6 seconds the gift has doubled the total to 60.
        Assert.Equal("60", text("rubyTotalTxt"));
        Assert.True(active("thankyouObject") && !active("giftObject"));
        run("wait 2.8");
        Assert.True(active("giftBoxPanel"));
        run("wait 0.2");
        // The gift panel closes at about 3.6 seconds.
        Assert.False(active("giftBoxPanel"));

        run("click freeRubyPanel SetActive true");
        var urls = new[] { Config.facebookShareURL, Config.facebookPageURL, Config.googlePlusShareURL, Config.rateWebURL };
        var keys = new[] { "free_facebook_share", "free_facebook_like", "free_gplus_share", "free_rate_game" };
        // Each action opens its link, disables its button and adds 10 rubies, so the totals are
        // 70, 80, 90 and 100.
        for (int i = 0; i < 4; i++) {
            run("click " + keys[i] + " ClickAction");
            Assert.True(logged("open " + urls[i]));
            Assert.False(find<Button>(keys[i]).interactable);
            Assert.Equal((70 + 10 * i).ToString(), text("free rubyTotalTxt"));
            Assert.Equal(text("free rubyTotalTxt"), text("rubyTotalTxt"));
        }
        Assert.Equal("Thank you! You got 10 rubies", text("free statusTxt"));
        run("click free_rate_game ClickAction");
        // A second click on a used button adds nothing.
        Assert.Equal(100, Config.getRuby());
        run("scene Title", "click freeRubyPanel SetActive true");
        // The used buttons stay disabled after a reload.
        Assert.All(keys, k => Assert.False(find<Button>(k).interactable));

        run("click TitleCanvas RewardMe");
        // RewardMe adds 2 rubies to the 100.
        Assert.Equal("102", text("rubyTotalTxt"));
        Assert.True(active("rewardNotificationPanel"));
        Assert.Equal("+2", text("rewardedTxt"));
    }

    [Fact]
    public void RateAndShareLinksFollowThePlatform()
    {
        run("scene Title");
        // Linux, like any platform other than Android and iPhone here, gets the web rating link.
        foreach (var (p, url) in new[] { (RuntimePlatform.Android, Config.rateAndroidURL), (RuntimePlatform.IPhonePlayer, Config.rateiOSURL), (RuntimePlatform.LinuxPlayer, Config.rateWebURL) }) {
            Application.platform = p;
            Engine.log.Clear();
            run("click TitleCanvas ClickRateUs");
            Assert.Equal(new[] { "open " + url }, Engine.log);
        }
        run("click TitleCanvas ClickShareFacebook");
        Assert.True(logged("open " + Config.facebookShareURL));
    }

    [Fact]
    public void BackKeyClosesFreeRubyPanelThenSettingsThenQuits()
    {
        // Escape closes the top panel first, then the settings, and only then quits.
        run("scene Title", "click TitleCanvas ClickShowSetting", "click freeRubyPanel SetActive true", "key Escape");
        Assert.False(active("freeRubyPanel"));
        Assert.True(active("settingPanel"));
        run("key Escape");
        Assert.False(active("settingPanel"));
        Assert.False(Engine.quit);
        run("key Escape");
        Assert.True(logged("quit") && Engine.quit);
    }

    [Fact]
    public void ChooseLevelIsRecordedAndStartOpensMainInThatMode()
    {
        run("scene Title", "click TitleCanvas ClickChooseLevel 5");
        Assert.Equal(5, Config.getCurrentLevel());
        // Start opens the Main scene in the clicked mode.
        run("click TitleCanvas ClickStart 2", "wait 0.1");
        Assert.Equal("Main", Engine.sceneName);
        Assert.Equal(2, Config.getGameMode());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<GameManager>());
    }

    [Fact]
    public void LeaderboardAndAchievementButtonsRun()
    {
        // There are no asserts here; GameTest's Dispose still fails the test if either click logs
        // an engine error.
        run("scene Title", "click TitleCanvas ClickShowLeaderBoard", "click TitleCanvas ClickShowArchivement");
    }
}
