/*
 * Holds the game's shared static settings and saves player progress through PlayerPrefs. The
 * current mode and difficulty live in static fields and are folded into gameModePrefix, which
 * scopes the level and dollar keys so each mode and difficulty pair keeps its own progress.
 * initGameMode loads both values at start, and each setter rebuilds the prefix whenever either one
 * changes. Other sections keep global counters such as rubies, experience, bombs, battle cups and
 * weekly awards, along with user profile fields and simple flags, each read and written against a
 * PlayerPrefs key with a default. Scene helpers reset the time scale and then load the main scene.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Every member shown is static, so callers use the class without creating an instance.
/// </summary>
public class Config {

    public const string TAG_GOLD = "gold";
    public const string TAG_BOOM = "boom";
    public const string TAG_MOUSE = "mouse";
    public const string TAG_DIAMOND = "diamond";
    public const string TAG_MOUSE_DIAMOND = "mousediamond";
    public const string TAG_ROCK = "rock";
    public const string TAG_MYSTERYBOX = "mysterybox";
    public const string TAG_BOOM_FLY = "boom_fly";

    public const int GUEST = 0; // account types
    public const int GOOGLE = 1;

    public static bool visitHomeWithAds = false;

    /// <summary>
    /// Its starting value is what initGameMode builds from the stored defaults (mode 0, difficulty
    /// 1), so prefix-based keys agree even before that call runs.
    /// </summary>
    public static string gameModePrefix = "mode_0_1_";
    public static int gameMode = 0; //0 for classic, 1 for comfor, 2 for challenge, 3 for battle
    public static int gameDifficulty = 1; // difficulty, stored together with gameMode in the prefix

    /// <summary>
    /// These are per-round item switches, and resetItemEffect turns all six back off.
    /// </summary>
    public static bool isItemBoostGold = false; //boost gold
    public static bool isItemBoostRock = false; //boost rock
    public static bool isItemBoostDiamond = false; //boost ruby
    public static bool isItemLucky = false; //lucky boxes
    public static bool isItemTimer = false; // add 15 seconds
    public static bool isItemStrength = false; // add bomb
    public const int STAGE_TIME_SECONDS = 60;
    public const int ITEM_EXTRA_TIME = 15;
    public const int MAX_LEVEL_CLASSIC = 21;

    public static string rateiOSURL = "itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID";
    public static string rateAndroidURL = "market://details?id=com.peltalor.onetconnectpro";
    public static string rateWebURL = "http://peltalor.example/onet-connect-pro-pikachu/";

    public static string facebookShareURL = "https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.peltalor.onetconnectpro";
    public static string facebookPageURL = "https://www.facebook.com/onetconnectpro";
    public static string twitterURL = "https://twitter.com/peltalorstudio";
    public static string facebookGroupURL = "https://www.facebook.com/groups/YOUR_FACEBOOK_GROUP_ID/";
    public static string googlePlusURL = "https://plus.google.com/+PeltalorDBZ/posts";
    public static string googlePlusShareURL = "https://plus.google.com/share?url=https://play.google.com/store/apps/details?id=com.peltalor.onetconnectpro";
    public static string unityVideoAdsID = "YOUR_UNITY_ADS_ANDROID_ID"; // Android
    public static string unityVideoAdsIDiOS = "YOUR_UNITY_ADS_IOS_ID"; // iOS
    /// <summary>
    /// An empty string means the value has not been loaded yet; getCurrentCollection fills it
    /// lazily from PlayerPrefs.
    /// </summary>
    public static string currentCollection = "";

    /// <summary>
    /// It has five entries with indexes 0 to 4, and any index outside that range throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static int[] expMoveBonus = new int[5] { 8, 10, 12, 14, 17 };

    public static int maxLevel = 22; // - use in Classic unique mode, not to choose by user

    /// <summary>
    /// Call this before any prefix-scoped read such as getCurrentLevel, so the saved mode and
    /// difficulty pick the keys rather than the field defaults.
    /// </summary>
    public static void initGameMode() {
        gameMode = PlayerPrefs.GetInt("game_mode", 0);
        gameDifficulty = PlayerPrefs.GetInt("game_difficulty", 1);

        // For example, mode 2 and difficulty 3 give "mode_2_3_", which makes the level key
        // "mode_2_3_current_level".
        gameModePrefix = "mode_" + gameMode.ToString() + "_" + gameDifficulty.ToString() + "_";
    }

    /// <summary>
    /// Saves the mode and rebuilds the prefix in one step, so later level and dollar calls switch
    /// to that mode's saved progress; the difficulty stays as it was.
    /// </summary>
    public static void setGameMode(int modeInt = 0) {
        gameMode = modeInt;
        PlayerPrefs.SetInt("game_mode", gameMode);
        gameModePrefix = "mode_" + gameMode.ToString() + "_" + gameDifficulty.ToString() + "_";
    }

    public static int getGameMode() {
        return gameMode;
    }

    /// <summary>
    /// Battle mode is the value 3, which is the same value isBattleMode tests.
    /// </summary>
    public static void setBattleMode() {
        setGameMode(3);
    }

    public static bool isBattleMode() {
        return gameMode == 3;
    }
    public static bool isChallengeMode() {
        return gameMode == 2;
    }

    /// <summary>
    /// Builds a readable mode_difficulty label; for example, mode 1 with difficulty 2 gives
    /// "comfor_hard". gameString has no entry for mode 3, so battle mode at difficulty 1 yields
    /// "unknown_3_1".
    /// </summary>
    public static string getGameModeDiffString() {

        string[] diffString = new string[5] { "easy", "normal", "hard", "very_hard", "super_hard" };
        string[] gameString = new string[3] { "classic", "comfor", "challenge" };

        string returnValue = "";
        if (gameMode < gameString.Length && gameDifficulty < diffString.Length) {
            returnValue = gameString[gameMode] + "_" + diffString[gameDifficulty];
        }
        else {
            returnValue = "unknown_" + gameMode.ToString("D1") + "_" + gameDifficulty.ToString("D1");
        }

        return returnValue;
    }

    public static int getGameDifficulty() {
        return gameDifficulty;
    }

    /// <summary>
    /// Like setGameMode, this saves the value and rebuilds the prefix, leaving the mode unchanged.
    /// </summary>
    public static void setGameDifficulty(int difficultyVal) {
        gameDifficulty = difficultyVal;
        PlayerPrefs.SetInt("game_difficulty", gameDifficulty);
        gameModePrefix = "mode_" + gameMode.ToString() + "_" + gameDifficulty.ToString() + "_";
    }

    // number of play
    public static int getNumOfPlay() {
        return PlayerPrefs.GetInt("number_of_play", 0);
    }

    /// <summary>
    /// This reads the stored count, adds to it and writes it back, and num can be any int.
    /// </summary>
    public static void addNumberOfPlay(int num = 1) {
        int currentNum = getNumOfPlay();
        PlayerPrefs.SetInt("number_of_play", (currentNum + num));
    }

    public static int numOfBattle {
        get { return PlayerPrefs.GetInt("num_of_battle", 0); }
        set { PlayerPrefs.SetInt("num_of_battle", value); }
    }

    /// <summary>
    /// Clears every item flag declared above, so a new round starts without boosts.
    /// </summary>
    public static void resetItemEffect() {
        isItemBoostDiamond = false;
        isItemBoostGold = false;
        isItemBoostRock = false;
        isItemLucky = false;
        isItemStrength = false;
        isItemTimer = false;
    }

    // Is showing ads or not
    public static bool isShowingAds {
        // The default is 1, so ads stay on until the setter stores false; any stored value other
        // than 1 reads as false.
        get {
            if (PlayerPrefs.GetInt("is_showing_ads", 1) == 1) {
                return true;
            }
            return false;
        }

        set {
            if (value) {
                PlayerPrefs.SetInt("is_showing_ads", 1);   
            }
            else {
                PlayerPrefs.SetInt("is_showing_ads", 0);   
            }
            
        }
    }

    // Caculate the highest
    public static int getHighScore() {
        return PlayerPrefs.GetInt("high_score", 0);
    }
    /// <summary>
    /// Only ever raises the stored score, so lower or equal values are ignored.
    /// </summary>
    public static void setHighScore(int hc) {
        int currentSC = getHighScore();
        if (hc > currentSC) {
            PlayerPrefs.SetInt("high_score", hc);
        }
        
    }

    #region Current collection saving -> will be remove (not used any more)
    //Current Collection

    public static string getCurrentCollection() {
        // PlayerPrefs is read only while the cached field is empty, with "animal2" as the default;
        // setCurrentCollection updates both the cache and storage.
        if (currentCollection == "") {
            currentCollection = PlayerPrefs.GetString("current_collection", "animal2");
        }
        return currentCollection;
    }

    public static void setCurrentCollection(string cName) {
        currentCollection = cName;
        PlayerPrefs.SetString("current_collection", cName);
    }
    #endregion

    #region Ruby saving
    // Ruby: saving
    public static int getRuby() {
        // A new player starts with 30 rubies, because 30 is the default when the key is absent.
        return PlayerPrefs.GetInt("ruby_total", 30);
    }

    public static void setRuby(int num) {
        PlayerPrefs.SetInt("ruby_total", num);
    }

    public static void addRuby(int num) {
        int currentVal = getRuby();
        setRuby(currentVal + num);
    }

    /// <summary>
    /// Returns false and leaves the balance alone when num exceeds it. For example, with a balance
    /// of 30, num 40 returns false, while num 30 leaves 0 and returns true.
    /// </summary>
    public static bool removeRuby(int num) {
        bool returnValue = false;
        int currentVal = getRuby();

        if (num > currentVal) {
            returnValue = false;
        }
        else {
            currentVal = currentVal - num;
            setRuby(currentVal);
            returnValue = true;
        }
        return returnValue;
    }

    /// <summary>
    /// Integer division truncates, so 2500 gives 2 rubies and 999 gives 0.
    /// </summary>
    public static int getRubyFromDollars(int dollarNum) {
        // price / 1000
        return dollarNum / 1000;
    }
    #endregion

    #region EXP Community

    public static int getExp() {
        return PlayerPrefs.GetInt("exp_total", 0);
    }

    public static void setExp(int num) {
        PlayerPrefs.SetInt("exp_total", num);
    }

    public static void addExp(int num) {
        int currentVal = getExp();
        setExp(currentVal + num);
    }

    /// <summary>
    /// This wraps getExp and setExp, so the property and the methods share one key.
    /// </summary>
    public static int exp {
        get {
            return getExp();
        }
        set {
            setExp(value);
        }
    }

    // Calcualte Exp of the Level
    public static int levelExp {
        get {
            // The level is half the square root of experience, truncated: exp 100 gives 0.5*10 =
            // 5, and exp 99 gives 4.
            return (int) (0.5f*Mathf.Sqrt(exp));
        }
    }

    /// <summary>
    /// Returns the experience at which the next level begins, 4n² for n = levelExp + 1. At level 5
    /// that is 2*6*12 = 144, the point where levelExp becomes 6.
    /// </summary>
    public static int calculateNextLevel() {
        int nextLevel = levelExp;
        nextLevel++;
        return 2*nextLevel*(2*nextLevel);
    }
    #endregion

    #region Free rubies (gift) - retired
    // Is rated -> offer gift
    public static bool getIsRateForGift() {
        // rated_for_giftbox: if rated or not
        if (PlayerPrefs.GetInt("rated_for_giftbox", 0) == 1) {
            // Once setRatedGift has stored the claimed flag, this returns false even when
            // rate_for_gift is still 1.
            return false;
        }

        // rate_for_gift: if rate is true (value salient for gameover to show free rubies panel)
        if (PlayerPrefs.GetInt("rate_for_gift", 0) == 1) {
            return true;
        }
        return false;
    }

    // Set rate for gift
    public static void setRateGiftAvailable(bool val) {
        if (val) {
            PlayerPrefs.SetInt("rate_for_gift", 1);
        }
        else {
            PlayerPrefs.SetInt("rate_for_gift", 0);
        }
    }

    // actions: set already rated
    public static void setRatedGift() {
        PlayerPrefs.SetInt("rated_for_giftbox", 1);
    }

    // get rated check
    public static bool getRatedForGift() {
        if (PlayerPrefs.GetInt("rated_for_giftbox", 0) == 1) {
            return true;
        }
        return false;
    }
    #endregion

    #region Level and Dollar (points) saving 
    // Level
    public static int getCurrentLevel() {
        // The key depends on gameModePrefix, so the same call reads a different level after
        // setGameMode or setGameDifficulty; the default is level 1.
        return PlayerPrefs.GetInt(gameModePrefix + "current_level", 1);
    }

    /// <summary>
    /// Builds the same key format as gameModePrefix for any mode and difficulty, without touching
    /// the current ones.
    /// </summary>
    public static int getLevelByGameMode(int modeG, int difficultyG) {
        return PlayerPrefs.GetInt("mode_" + modeG.ToString() + "_" + difficultyG.ToString() + "_" + "current_level", 1);
    }

    public static int getLevelByCurrentMode(int difficultyG) {
        int modeG = getGameMode();
        return PlayerPrefs.GetInt("mode_" + modeG.ToString() + "_" + difficultyG.ToString() + "_" + "current_level", 1);
    }

    public static void setCurrentLevel(int l) {
        PlayerPrefs.SetInt(gameModePrefix + "current_level", l);
    }

    /// <summary>
    /// The value 100 is a sentinel meaning "use the current gameMode". Mode 0 caps at 16, mode 1 at
    /// 20, and every other mode at 22.
    /// </summary>
    public static int getMaxLevel(int modeG = 100) {
        if (modeG == 100) {
            modeG = gameMode;
        }

        if (modeG == 0) {
            return 16;
        }
        else if (modeG == 1) {
            return 20;
        }
        return 22;
    }

    public static void increaseCurrentLevel(int byNum = 1) {
        int currentLevel = getCurrentLevel();
        currentLevel += byNum;

        // The level is clamped to the mode's maximum; for example, in mode 0, level 15 increased
        // by 3 stores 16.
        if (currentLevel > getMaxLevel()) {
            currentLevel = getMaxLevel();
        }
        setCurrentLevel(currentLevel);
    }

    public static void resetCurrentLevel() {
        PlayerPrefs.SetInt(gameModePrefix + "current_level", 1);
    }

    // Dollar
    public static void setCurrentDollar(int dollarNum) {
        // Dollars, like levels, are stored per mode and difficulty through the prefix.
        PlayerPrefs.SetInt(gameModePrefix + "current_dollar", dollarNum);
    }

    public static int getCurrentDollar() {
        return PlayerPrefs.GetInt(gameModePrefix + "current_dollar", 0);
    }

    public static void resetCurrentDollar() {
        PlayerPrefs.SetInt(gameModePrefix + "current_dollar", 0);
    }

    /// <summary>
    /// The target grows quadratically: with h = level - 1, the result is 1195h - 650(h-1) +
    /// 270(h-1)h/2. Level 1 gives 650, level 2 gives 1195, and level 3 gives 2390 - 650 + 270 =
    /// 2010. Passing 0 uses the saved current level.
    /// </summary>
    public static int getTargetDollar(int level = 0) {
        if (level == 0) {
            level = getCurrentLevel(); // use current level
        }
        int hiddenLevel = level - 1;

        int tmpVal = (hiddenLevel - 1) * hiddenLevel / 2;
        return 1195 * hiddenLevel - 650 * (hiddenLevel - 1) + 270 * tmpVal;
    }
    #endregion

    #region Item quantity saving
    public static int getItemQuantityBomb() {
        // Players start with 2 bombs when nothing is stored.
        return PlayerPrefs.GetInt("item_bomb_num", 2);
    }

    public static void setItemQuantityBomb(int quantityNum = 0) {
        PlayerPrefs.SetInt("item_bomb_num", quantityNum);
    }

    public static void addItemQuantityBomb(int num = 1) {
        setItemQuantityBomb(getItemQuantityBomb() + num);
    }

    public static void removeItemQuantityBomb(int num = 1) {
        int currentVal = getItemQuantityBomb();
        // Unlike removeRuby, this returns no result, and nothing changes when the stock is smaller
        // than num.
        if (currentVal >= num) {
            setItemQuantityBomb(currentVal - num);
        }
    }
    #endregion

    #region Load scene
    public static void loadScene(string sceneString) {
        SceneManager.LoadScene(sceneString);
    }

    public static void loadLevel(int levelNum) {
        // Time.timeScale is global and survives scene loads, so a 0 left from a pause would freeze
        // the newly loaded Main scene without this reset.
        Time.timeScale = 1;
        loadScene("Main");
    }

    /***
     * Reload last level
     * 
     */
    public static void reloadLevel() {
        int currentLevel = getCurrentLevel();
        loadLevel(currentLevel);
    }

    public static void loadCurrentLevel() {
        reloadLevel();
    }
    #endregion

    #region User saving part
    // Will update avatar on next load scene
    // will not refresh ui automation, used for loadOtherScene function only.
    public static bool needUpdateAvatar {
        get { return ((PlayerPrefs.GetInt("need_update_avatar", 0) == 1) ? true : false); }
        set {
            if (value) {
                PlayerPrefs.SetInt("need_update_avatar", 1);
            }
            else {
                PlayerPrefs.SetInt("need_update_avatar", 0);
            }
        }
    }

    public static bool isConnectedInternet() {
        var networkConnectivity = Application.internetReachability;
        // Only NotReachable counts as offline; carrier or local network reachability returns true
        // without checking that any server answers.
        if (networkConnectivity == NetworkReachability.NotReachable) {
            return false;
        }
        else {
            return true;
        }
    }

    public static bool isUserExist {
        get {
            if (PlayerPrefs.GetInt("is_user_exist", 0) == 1) {
                return true;
            }
            return false;
        }

        set { if (value) PlayerPrefs.SetInt("is_user_exist", 1); }
    }

    /// <summary>
    /// Stores all four profile fields and marks the user as existing; email defaults to "unknown".
    /// </summary>
    public static void setUserInfo(string userid, string username, string avatarURL, string email="unknown") {
        PlayerPrefs.SetString("u_userid", userid);
        PlayerPrefs.SetString("u_username", username);
        PlayerPrefs.SetString("u_avatar_url", avatarURL);
        PlayerPrefs.SetString("u_email", email);
        isUserExist = true;
    }

    public static string getUserID() {
        return PlayerPrefs.GetString("u_userid", "unknown");
    }

    public static string getUsername() {
        // The stored placeholder is swapped for localized text, so Lang.instance must exist
        // whenever no name has been saved.
        string tmpUsername = PlayerPrefs.GetString("u_username", "[ Guest ]");
        if(tmpUsername == "[ Guest ]") {
            tmpUsername = Lang.instance.getText("guest_name");
        }
        return tmpUsername;
    }

    public static string getUserAvatarURL() {
        // Returns "0" when no avatar URL has been stored.
        return PlayerPrefs.GetString("u_avatar_url", "0");
    }

    public static string getUserEmail() {
        return PlayerPrefs.GetString("u_email", "unknown");
    }
    #endregion

    #region Timestamp and update from server checking system
    public static int getCurrentTimeStamp() {
        // Counts whole seconds since the Unix epoch in UTC and truncates them to int.
        DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        return (int)(System.DateTime.UtcNow - unixEpoch).TotalSeconds;
    }

    public static bool isShouldUpdate {
        get {
            if (PlayerPrefs.GetInt("is_should_update", 0) == 1) {
                return true;
            }
            return false;
        }
        set {
            if (value) PlayerPrefs.SetInt("is_should_update", 1);
            else PlayerPrefs.SetInt("is_should_update", 0);
        }
    }
    #endregion


    #region PvP mode part (cup result, record)
    // PvP mode
    public static int lifetimeCups {
        get { return PlayerPrefs.GetInt("lifetime_cups", 0); }
        set { PlayerPrefs.SetInt("lifetime_cups", value); }
    }

    public static int weeklyCups {
        get { return PlayerPrefs.GetInt("weekly_cups", 0); }
        set { PlayerPrefs.SetInt("weekly_cups", value); }
    }

    /// <summary>
    /// Both the weekly and lifetime totals grow by the same amount; each += is a separate
    /// PlayerPrefs read and write.
    /// </summary>
    public static void addWeeklyCups(int cupNum) {
        weeklyCups += cupNum;
        lifetimeCups += cupNum;
    }

    public static int numOfWin {
        get { return PlayerPrefs.GetInt("num_of_win", 0); }
        set { PlayerPrefs.SetInt("num_of_win", value); }
    }

    public static int numOfLose {
        get { return PlayerPrefs.GetInt("num_of_lose", 0); }
        set { PlayerPrefs.SetInt("num_of_lose", value); }
    }

    // Save award for a week that get in the end of every week
    public static void addWeeklyCupsAward(int rankVal) {
        // Counts one more award in the rank's band, with a key for each band: above 50, 21 to 50,
        // 11 to 20, 4 to 10, 2 to 3, and 1 or lower. For example, rank 7 increments
        // weekly_award_3. The bands must match getWeeklyCupsAward, which supplies the current
        // count.
        if (rankVal > 50) {
            PlayerPrefs.SetInt("weekly_award_50", getWeeklyCupsAward(rankVal) + 1);
        }
        else if (rankVal > 20) {
            PlayerPrefs.SetInt("weekly_award_20", getWeeklyCupsAward(rankVal) + 1);
        }
        else if (rankVal > 10) {
            PlayerPrefs.SetInt("weekly_award_10", getWeeklyCupsAward(rankVal) + 1);
        }
        else if (rankVal > 3) {
            PlayerPrefs.SetInt("weekly_award_3", getWeeklyCupsAward(rankVal) + 1);
        }
        else if (rankVal > 1) {
            PlayerPrefs.SetInt("weekly_award_1", getWeeklyCupsAward(rankVal) + 1);
        }
        else {
            PlayerPrefs.SetInt("weekly_award_0", getWeeklyCupsAward(rankVal) + 1);
        }
    }

    /// <summary>
    /// Uses the same rank bands as addWeeklyCupsAward, and any rank of 1 or lower, including 0 or a
    /// negative value, reads weekly_award_0.
    /// </summary>
    public static int getWeeklyCupsAward(int rankVal) {
        if (rankVal > 50) {
            return PlayerPrefs.GetInt("weekly_award_50", 0);
        }
        else if (rankVal > 20) {
            return PlayerPrefs.GetInt("weekly_award_20", 0);
        }
        else if (rankVal > 10) {
            return PlayerPrefs.GetInt("weekly_award_10", 0);
        }
        else if (rankVal > 3) {
            return PlayerPrefs.GetInt("weekly_award_3", 0);
        }
        else if (rankVal > 1) {
            return PlayerPrefs.GetInt("weekly_award_1", 0);
        }
        return PlayerPrefs.GetInt("weekly_award_0", 0);
    }

    // Use for changing manually, changing scenes (0-1 tinh trang -1 bi sai khac)
    public static int weeklyTmpCupsToSubmit {
        get { return PlayerPrefs.GetInt("tmp_weekly_cups", 0); }
        set { PlayerPrefs.SetInt("tmp_weekly_cups", value); }
    }
    #endregion

    #region Phoning: iOS, android

    public static bool isIOS() {
        // Checks the running player platform, so in the editor both isIOS and isAndroid return
        // false.
        return (Application.platform == RuntimePlatform.IPhonePlayer) ? true : false;
    }

    public static bool isAndroid() {
        return (Application.platform == RuntimePlatform.Android) ? true : false;
    }

    #endregion
}
