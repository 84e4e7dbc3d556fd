// The host's scene builders: they create each scene's objects, set the inspector values and link
// the fields as the scene files would, in their plainest working form. The tests use them too.
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every builder makes its objects directly with new GameObject and AddComponent, sets the fields
/// the scripts read, and calls fill last so that only fields left empty get generated objects;
/// names matter, since Host finds objects and components by name and show prints them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Host.Main may replace this from GAME_API_URL before any scene is built; title copies it into
    /// each new AccountManager, so a later change reaches only AccountManagers made by later Title
    /// builds.
    /// </summary>
    public static string apiURL = "http://127.0.0.1:5000/";
    /// <summary>The objects that show prints as panels.</summary>
    public static readonly HashSet<GameObject> panels = new HashSet<GameObject>();
    static readonly Color _gold = new Color(1f, 0.8f, 0f), _green = new Color(0.3f, 1f, 0f), _red = new Color(1f, 0.2f, 0.2f);

    /// <summary>
    /// Maps each scene name to its builder; Host.Main calls this before loading Title, so both the
    /// first load and later scene commands find their builder.
    /// </summary>
    public static void register()
    {
        Engine.scenes["Title"] = title;
        Engine.scenes["Main"] = main;
        Engine.scenes["Battle"] = battle;
        Engine.scenes["Test"] = test;
    }

    static GameObject obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    static T add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Unlike obj, a panel starts inactive by default and joins panels, which Host.show reports;
    /// entries whose objects were destroyed compare equal to null under Unity's equality and are
    /// pruned first, so the set drops panels of scenes already gone.
    /// </summary>
    static GameObject panel(string name, GameObject parent, bool active = false)
    {
        panels.RemoveWhere(p => p == null);
        var g = obj(name, parent, active);
        panels.Add(g);
        return g;
    }

    static T panel<T>(string name, GameObject parent, bool active = false) where T : Component
    {
        return panel(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Makes a parentless object with one T, hands it to Engine.prefab and returns the component,
    /// so the caller can go on setting the prefab's fields.
    /// </summary>
    static T prefab<T>(string name) where T : Component
    {
        var c = new GameObject(name).AddComponent<T>();
        Engine.prefab(c.gameObject);
        return c;
    }

    static AvatarLoader avatar(string name, GameObject parent)
    {
        var a = add<AvatarLoader>(name, parent);
        a.avatarImg = a.gameObject.AddComponent<Image>();
        return a;
    }

    /// <summary>
    /// Names run from name 0 upward, e.g. texts("bonus", winPanel, 3) gives bonus 0, bonus 1 and
    /// bonus 2; Host.named lets commands name such spaced objects.
    /// </summary>
    static Text[] texts(string name, GameObject parent, int count)
    {
        return Enumerable.Range(0, count).Select(i => add<Text>(name + " " + i, parent)).ToArray();
    }

    /// <summary>Gives each empty Text, Toggle, InputField, AudioSource, AvatarLoader and GameObject field of c an
    /// object of its own under parent (else c's object), named after the field.</summary>
    static T fill<T>(T c, GameObject parent = null, string prefix = "") where T : Component
    {
        parent ??= c.gameObject;
        // Only public instance fields that read as null are filled, so fields a builder set
        // beforehand are kept, and value-type fields never box to null; builders therefore call
        // fill after their own assignments.
        foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).Where(f => f.GetValue(c) is null)) {
            // A prefix goes in front of the field's name, e.g. prefix "rank 3 " and a field f give
            // "rank 3 f", which keeps the children of repeated rows apart.
            if (f.FieldType == typeof(GameObject)) f.SetValue(c, obj(prefix + f.Name, parent));
            else if (f.FieldType == typeof(AvatarLoader)) f.SetValue(c, avatar(prefix + f.Name, parent));
            else if (new[] { typeof(Text), typeof(Toggle), typeof(InputField), typeof(AudioSource) }.Contains(f.FieldType)) {
                // AddComponent with the field's own type; a field of any other type, such as Image
                // or Button, stays null.
                f.SetValue(c, obj(prefix + f.Name, parent).AddComponent(f.FieldType));
            }
        }
        return c;
    }

    /// <summary>
    /// Each scene gets a camera, a filled GUISound and a Lang whose txtLangs holds one Text per
    /// key, named txt_ plus the key, in strKey's order; only these Texts go under the returned
    /// canvas.
    /// </summary>
    static GameObject common(string canvasName, params string[] langKeys)
    {
        add<Camera>("Main Camera");
        fill(add<GUISound>("GUISound"));
        var canvas = obj(canvasName);
        var lang = add<Lang>("Lang");
        lang.strKey = langKeys;
        lang.txtLangs = langKeys.Select(k => add<Text>("txt_" + k, canvas)).ToArray();
        return canvas;
    }

    /// <summary>
    /// The select-mode panel starts active, unlike other panels, while its matching panel starts
    /// inactive with the countdown text inside it.
    /// </summary>
    static void selectMode(GameObject parent)
    {
        var s = panel<SelectModeUI>("selectModePanel", parent, true);
        s.matchingPanel = panel("matchingPanel", s.gameObject);
        s.countdownTxt = add<Text>("countdownTxt", s.matchingPanel);
        // The message and the close button stand beside the matching panel: an offline try shows them without it.
        fill(s);
    }

    /// <summary>
    /// Rows start inactive; each is filled with its own name as prefix and, with no parent given,
    /// its generated objects go under the row itself, e.g. the second weekly row is rank 1 and its
    /// children's names start with rank 1.
    /// </summary>
    static RankRecordUI[] rows(string name, GameObject parent, int count)
    {
        return Enumerable.Range(0, count).Select(i => {
            var r = fill(add<RankRecordUI>(name + " " + i, parent, false), null, name + " " + i + " ");
            r.topColor = _gold;
            return r;
        }).ToArray();
    }

    /// <summary>
    /// Builds the Title scene; the setting, language, help, reward, account, gift box and free ruby
    /// panels all start inactive under the canvas.
    /// </summary>
    static void title()
    {
        var canvas = common("TitleCanvas", "start", "share", "rate", "free_ruby", "battle");
        var h = canvas.AddComponent<TitleCanvasHandler>();
        h.settingPanel = panel("settingPanel", canvas);
        fill(h.settingPanel.AddComponent<SettingUI>());
        h.tgSound = add<Toggle>("tgSound", h.settingPanel);
        h.tgMusic = add<Toggle>("tgMusic", h.settingPanel);
        // h.toggles keeps the order easy, normal, hard, very_hard, super_hard, so an index into it
        // follows that order.
        h.toggles = new[] { "easy", "normal", "hard", "very_hard", "super_hard" }.Select(d => add<Toggle>(d, h.settingPanel)).ToArray();
        var language = panel<LanguagePanelGUI>("languagePanel", canvas).gameObject;
        foreach (var code in new[] { "en", "vi", "kr", "es", "fr" }) {
            var b = add<LangButton>("lang_" + code, language);
            b.languageCodeSelect = code;
            b.gameObject.AddComponent<Button>();
        }
        h.helpPanel = panel("helpPanel", canvas);
        h.helpPanel.AddComponent<HelpUI>().helpPanels = Enumerable.Range(0, 3).Select(i => obj("help " + i, h.helpPanel)).ToArray();
        var reward = fill(panel<NotificationRewardUI>("rewardNotificationPanel", canvas));
        reward.rewardListItems = new[] { obj("reward ruby", reward.gameObject) };
        h.rewardNotificationPanel = reward.gameObject;
        h.accountPanel = panel("accountPanel", canvas);
        // Runs after every handler field set above, so it only adds what is still empty, under the
        // canvas.
        fill(h, canvas);
        fill(panel<GiftBoxHandler>("giftBoxPanel", canvas));
        var free = fill(panel<FreeRubyPanelHandler>("freeRubyPanel", canvas), null, "free ");
        foreach (var key in new[] { "free_facebook_share", "free_facebook_like", "free_gplus_share", "free_rate_game" }) {
            var box = add<FreeRubyBox>(key, free.gameObject);
            box.saveKey = key;
            box.btnClick = box.gameObject.AddComponent<Button>();
        }
        fill(add<ProfileInfoUI>("profile", canvas), null, "profile ");
        selectMode(canvas);

        // The account panel's controller sits on an active object, so its callbacks are set from the start.
        var gui = add<AccountGUI>("AccountGUI", canvas);
        gui.loginBox = obj("loginBox", h.accountPanel);
        gui.infoBox = obj("infoBox", h.accountPanel, false);
        gui.messageTxt = add<Text>("messageTxt", h.accountPanel);
        gui.infoUsernameTxt = add<Text>("infoUsernameTxt", gui.infoBox);
        gui.infoAvatar = avatar("infoAvatar", gui.infoBox);
        gui.restorePanel = panel<AccountRestoreUI>("restorePanel", h.accountPanel).gameObject;
        // The remaining fields, the three input fields among them, go under loginBox, so they hide
        // with it when the info box shows.
        fill(gui, gui.loginBox);
        add<AccountManager>("AccountManager").apiURL = apiURL;
    }

    /// <summary>
    /// Builds the Main scene: the GameManager with its prefabs and panels, then the battle panels
    /// on the canvas, a background object and the GameRecorder.
    /// </summary>
    static void main()
    {
        var canvas = common("MainCanvas", "start");
        var gm = add<GameManager>("GameManager");
        gm.playSoundPrefab = Engine.prefab(fill(new GameObject("PlaySound").AddComponent<PlaySound>()).gameObject);
        var effects = prefab<EffectManager>("EffectManager");
        effects.bombBigPrefab = Engine.prefab(new GameObject("bombBig"));
        effects.bombSmallPrefab = Engine.prefab(new GameObject("bombSmall"));
        effects.focusEffect = Engine.prefab(new GameObject("focusEffect"));
        effects.hiddenEffect = Engine.prefab(new GameObject("hiddenEffect"));
        gm.effectManagerPrefab = effects.gameObject;
        gm.classicSettingPrefabs = Enumerable.Range(0, 5).Select(d => {
            var s = prefab<DifficultySetting>("difficulty " + d);
            // Difficulty d gets 300 - 40d seconds and 16 + 4d pictures, e.g. 300 seconds and 16
            // pictures for d = 0, 140 seconds and 32 pictures for d = 4.
            s.numberOfSeconds = 300 - 40 * d;
            s.maxPic = 16 + 4 * d;
            return s;
        }).ToArray();
        var item = Engine.prefab(new GameObject("PicItem", typeof(SpriteRenderer), typeof(Animator), typeof(PicItem))).GetComponent<PicItem>();
        gm.boardPrefabs = new[] { "board 16:9", "board 3:2", "board 4:3" }.Select((name, i) => {
            var b = prefab<PicBoard>(name);
            // Cell sizes are 1, 0.9 and 0.8 for the 16:9, 3:2 and 4:3 boards, which share one
            // PicItem prefab.
            b.cellSize = 1f - 0.1f * i;
            b.picItemPrefab = item;
            return b.gameObject;
        }).ToArray();
        // The challenge levels' seconds and pictures, indexed by the level number (1 to 22).
        gm.boardChallengePrefab = prefab<PicBoardChallenge>("PicBoardChallenge");
        // Level l gets 240 - 5l seconds, e.g. 235 for level 1 and 130 for level 22.
        gm.boardChallengePrefab.levelNumberOfSeconds = Enumerable.Range(0, 23).Select(l => 240 - 5 * l).ToArray();
        // Integer division raises the count every second level: 10 at level 1, 11 at levels 2 and
        // 3, up to 21 at level 22.
        gm.boardChallengePrefab.levelMaxPics = Enumerable.Range(0, 23).Select(l => 10 + l / 2).ToArray();

        gm.pausedPanel = panel("pausedPanel", canvas);
        fill(gm.pausedPanel.AddComponent<PausedHandler>());
        gm.pausedTxtLevel0 = add<Text>("pausedTxtLevel0", gm.pausedPanel);
        gm.pausedTxtLevel1 = add<Text>("pausedTxtLevel1", gm.pausedPanel);
        gm.saveMePanel = panel("saveMePanel", canvas);
        gm.winPanel = panel("winPanel", canvas);
        gm.stars = Enumerable.Range(0, 3).Select(i => obj("star " + i, gm.winPanel, false)).ToArray();
        gm.txtBonuses = texts("bonus", gm.winPanel, 3);
        gm.failPanel = panel("failPanel", canvas);
        gm.timeLineObjectUI = obj("timeLine", canvas);
        var bar = new GameObject("timeLineBar", typeof(RectTransform));
        bar.transform.SetParent(gm.timeLineObjectUI.transform);
        gm.timeLineBar = (RectTransform)bar.transform;
        gm.timeSecondTxt = add<Text>("timeSecondTxt", gm.timeLineObjectUI);
        gm.battleUI = fill(add<BattleUI>("battleUI", canvas)).gameObject;
        var start = fill(panel<BattleStartUI>("battleStartUI", canvas));
        start.avatarImgs = new[] { avatar("start avatar 0", start.gameObject), avatar("start avatar 1", start.gameObject) };
        start.usernameTxts = texts("start username", start.gameObject, 2);
        gm.battleStartUI = start.gameObject;
        var end = panel<BattleEndGUI>("battleEndUI", canvas);
        end.avatarImgs = new[] { avatar("end avatar 0", end.gameObject), avatar("end avatar 1", end.gameObject) };
        end.usernameTxts = texts("end username", end.gameObject, 2);
        end.dollarTxts = texts("end dollar", end.gameObject, 2);
        end.winners = new[] { obj("winner me", end.gameObject), obj("winner opponent", end.gameObject) };
        end.matchingPanel = panel("matchingPanel", end.gameObject);
        fill(end);
        gm.BattleEndUI = end.gameObject;
        fill(gm, canvas);
        new GameObject("background", typeof(SpriteRenderer), typeof(BackgroundManager));
        fill(panel<GiftBoxHandler>("giftBoxPanel", canvas));
        add<GameRecorder>("GameRecorder");
    }

    /// <summary>
    /// Builds the Battle scene; the battle list and the weekly panel start inactive, and
    /// BattleCanvasHandler.onBattleResult turns both on once the weekly result arrives.
    /// </summary>
    static void battle()
    {
        var canvas = common("BattleCanvas", "battle");
        var handler = canvas.AddComponent<BattleCanvasHandler>();
        handler.battleListObject = obj("battleList", canvas, false);
        for (int i = 0; i < 5; i++) {
            // The names BattleBox 0 to BattleBox 4 hold a space, which Host.named resolves;
            // boxIndex matches the number in the name.
            var box = fill(add<BattleBox>("BattleBox " + i, handler.battleListObject), null, "BattleBox " + i + " ");
            box.boxIndex = i;
            box.winColor = _green;
            box.loseColor = _red;
        }
        var weekly = fill(panel<WeeklyCupsUI>("weeklyCupsPanel", canvas));
        handler.weeklyCupsObject = weekly.gameObject;
        weekly.rankRecords = rows("rank", weekly.gameObject, 20);
        var previous = panel<PreviousCupsUI>("previousCupsPanel", canvas);
        previous.rankRecords = rows("previous", previous.gameObject, 10);
        var legends = panel<LegendCupsPanel>("legendCupsPanel", canvas);
        legends.rankRecords = rows("legend", legends.gameObject, 5);
        var awards = panel<MyCupsPanel>("myCupsPanel", canvas);
        awards.cupsTxts = texts("award", awards.gameObject, 6);
        selectMode(canvas);
    }

    /// <summary>
    /// Builds the Test scene: endPoint stands at (3, 1, 0) and startPoint at the origin, and the
    /// Liner shares its object with the LineRenderer whose two positions Host.show prints.
    /// </summary>
    static void test()
    {
        new GameObject("TestOb").AddComponent<TestOb>();
        var startPoint = obj("startPoint");
        var endPoint = obj("endPoint");
        endPoint.transform.position = new Vector3(3f, 1f, 0f);
        var liner = new GameObject("Liner", typeof(LineRenderer)).AddComponent<Liner>();
        liner.startPoint = startPoint.transform;
        liner.endPoint = endPoint.transform;
    }
}
