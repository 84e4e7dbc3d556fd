/*
 * Controls the title screen. It keeps a static instance for other scripts, shows ruby totals and
 * per-mode level progress, and keeps the sound, music and difficulty toggles in step with GUISound
 * and Config. Its buttons load scenes, open panels, and open rating or sharing URLs and
 * game-service screens. Awake sets the singleton and initializes the game mode before Start reads
 * Config to fill the UI. Escape closes the free-ruby panel first, then the settings panel, and
 * otherwise quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleCanvasHandler : MonoBehaviour {


	/// <summary>
	/// Other scripts, such as the battle selection panel, reach the title screen through this field
	/// and check it for null first.
	/// </summary>
	public static TitleCanvasHandler instance;

    // UI
	public Toggle tgSound;
	public Toggle tgMusic;
	public Toggle[] toggles;
	public GameObject settingPanel;
    public GameObject giftBoxButton;

    // update UI
    [HideInInspector] public int buyMoreFromMode;
    public Text rubyTotalTxt;
    public Text rubyTotalTxt1;
    public Text scoreLevel0;
    public Text scoreLevel1;
    public Text scoreLevel2;
    public GameObject accountPanel;
    public GameObject rewardNotificationPanel;

    public GameObject helpPanel;

    private void Awake(){
        // The first instance is kept and any later one destroys its own GameObject;
        // Config.initGameMode runs in both cases because it sits after the check.
        if(instance == null){
            instance = this;
        }else if(instance != this){
            Destroy(gameObject);
        }
        Config.initGameMode();
    }

	// Use this for initialization
	void Start () {

        GUISound.instance.playBgMusic();

        updateUIRuby();

        updateUIScoreLevel();
        updateExpGUI();
		// The toggles are filled from the stored GUISound state so that the UI matches the saved
		// settings.
		tgSound.isOn = GUISound.instance.getIsSoundOn();
		tgMusic.isOn = GUISound.instance.getIsMusicOn();
		_initToggleGUI();

        giftBoxButton.SetActive(false);
        MyGamePlayService.auth();
        if(Config.visitHomeWithAds){
            Config.visitHomeWithAds = false;
        }
	}

    void Update(){
        if(Input.GetKeyDown(KeyCode.Escape)){
            // Escape acts on one layer per press, in this order: the open free-ruby panel, then
            // the settings panel, and only then quitting.
            if((FreeRubyPanelHandler.instance != null)
                && (FreeRubyPanelHandler.instance.gameObject.activeSelf)){
                FreeRubyPanelHandler.instance.ClickCloseMe();
            }else{
                if(settingPanel.activeSelf){   
	    				settingPanel.SetActive(false);
                        // Scores are refreshed when settings close because the difficulty may have
                        // changed there, and the labels depend on it.
                        updateUIScoreLevel();
                        GUISound.instance.playTouch();
                }else{
                        Application.Quit();
                }
            }
        }
    }


    public void updateUIScoreLevel(){
        // Each label reads "current/max" for modes 0 to 2 at the current difficulty, e.g. level 12
        // of 50 shows "12/50".
        scoreLevel0.text = Config.getLevelByGameMode(0, Config.getGameDifficulty()).ToString() + "/" + Config.getMaxLevel(0).ToString();
        scoreLevel1.text = Config.getLevelByGameMode(1, Config.getGameDifficulty()).ToString() + "/" + Config.getMaxLevel(1).ToString();
        scoreLevel2.text = Config.getLevelByGameMode(2, Config.getGameDifficulty()).ToString() + "/" + Config.getMaxLevel(2).ToString();
    }

    public void updateUIRuby(){
        // Both ruby labels get the same text, and the "D1" format keeps at least one digit, so
        // zero shows as "0".
        rubyTotalTxt.text = rubyTotalTxt1.text = Config.getRuby().ToString("D1");
    }

    private void _checkVideoAdsAvailable(){

    }

    private void _checkRewardedVideo(){

    }

    public void ClickRewardVideo(){

    }

    public void RewardMe(){
        Config.addRuby(2);
        // The reward value is set to 2 to match the rubies added, and showRewardNotificationPanel
        // then refreshes the ruby labels.
        NotificationRewardUI.rewardValue = 2;
        showRewardNotificationPanel();
    }

    public void delayShowRewardPanel(){
        // After half a second the panel is shown by method name, which also refreshes the rubies
        // and plays the diamond sound.
        Invoke("showRewardNotificationPanel", 0.5f);
    }

    public void showRewardNotificationPanel(){
        rewardNotificationPanel.SetActive(true);
        updateUIRuby();
        // GUISound is checked for null here, so a missing sound object only skips the sound.
        if(GUISound.instance != null)
            GUISound.instance.playCatchedDiamond();
    }

    public void updateExpGUI(){
    }

	private void _initToggleGUI(){
		for(int i = 0; i < toggles.Length; i++){
			// Only the toggle whose index equals the stored difficulty is turned on; a difficulty
			// outside the toggle range leaves every toggle off.
			if(i == Config.getGameDifficulty()){
              toggles[i].isOn = true;
            }else{
              toggles[i].isOn = false;
            }
		}
	}

	public void ClickActivateToggle(int num){
       	// The tick sound plays only while the settings panel is visible, so a call with the panel
       	// hidden is silent.
       	if (settingPanel.activeSelf)
        {
        	GUISound.instance.playTimeTick();
        }
    	for(int i = 0; i < toggles.Length; i++){
		      	if(i == num){
                  	// The difficulty is saved only for a matching index; a num outside the toggle
                  	// range turns every toggle off and leaves the difficulty unchanged.
                  	Config.setGameDifficulty(i);	
					toggles[i].isOn = true;
				}else{
                  	toggles[i].isOn = false;
				}
		}
	}

    public void ClickShowHelp(){
        GUISound.instance.playTouch();
        helpPanel.SetActive(true);
    }

	// 전체 Toggle을 끈다.
	private void _disableAllSettingToggles(){
		for(int i = 0; i < toggles.Length; i++){
              toggles[i].isOn = false;
		}
	}

	public void ClickCloseSetting(){
        settingPanel.SetActive(false);


        updateUIScoreLevel();

        GUISound.instance.playTouch();
    }

    public void ClickShowSetting(){
        GUISound.instance.playTouch();
        settingPanel.SetActive(true);
        // Opening the settings panel syncs the toggles with the stored difficulty again.
        _initToggleGUI();
    }

    public void ClickStart(int assignGameMode = 0){
        // The mode is stored before the Main scene loads; without an argument it is mode 0.
        Config.setGameMode(assignGameMode);
		GUISound.instance.playTouch();
		Config.loadScene("Main");
    }

    public void ClickShowBuyRubyPanel(){
        GUISound.instance.playTouch();
    }

    public void ClickShareFacebook(){
        Application.OpenURL(Config.facebookShareURL);
    }


	public void ClickRateUs(){
		// iOS is checked first, then Android, and any other platform uses the web rating URL.
		if(Config.isIOS()){
			Application.OpenURL(Config.rateiOSURL);
		}else if(Config.isAndroid()){
        	Application.OpenURL(Config.rateAndroidURL);
    	}else{
			Application.OpenURL(Config.rateWebURL);
		}
    }

    public void ClickToggleSound(Toggle g)
    {
        // The toggle's new state decides whether sound is turned on or off.
        if (g.isOn)
        {
            GUISound.instance.turnOnSound();
        }else{
            GUISound.instance.turnOffSound();
        }
    }

    public void ClickToggleMusic(Toggle g){
        if(g.isOn){
            GUISound.instance.turnOnMusic();
        }else{
            GUISound.instance.turnOffMusic();
        }
    }

    public void ClickChooseLevel(int level = 1){
        // The level is only stored in Config; without an argument it is level 1.
        Config.setCurrentLevel(level);
    }

    // Show Gift Panel;

    public void ClickShowGift(){
        GUISound.instance.playTouch();
    }

    public void hideGiftButton(){
        giftBoxButton.SetActive(false);
    }

    // Show Rank
    public void ClickShowLeaderBoard()
    {
      	MyGamePlayService.showLeaderBoard();
    }

    public void ClickShowArchivement(){
        MyGamePlayService.showArchivementUI();
    }


    public void ClickShowAccountPanel(){
        GUISound.instance.playTouch();
        accountPanel.SetActive(true);
    }

    public void clickBattle()
    {
    
    }

  
}
