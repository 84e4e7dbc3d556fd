/*
 * Runs one round of the game scene. Awake claims the shared instance, spawns the sound and effect
 * managers and sets the game mode. Start takes the time limit and piece count from a difficulty
 * preset, or from a challenge board in challenge and battle modes, builds the board and starts a
 * one-second timer. _timerCounting drains timeLineCurrent and hands off to outOfTime, or to
 * processEndBattle in battle mode; these choose between the save-me panel, the win sequence and
 * the fail panel. Pausing sets Time.timeScale to 0, which also halts every Invoke here, so the end
 * screens set it back to 1 before scheduling their animations.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	public static GameManager instance = null;
	
	public GameObject playSoundPrefab;
	public GameObject effectManagerPrefab;
	public GameObject pausedPanel;
	public Text pausedTxtLevel0, pausedTxtLevel1;
	public Text txtLevel0, txtLevel1;
	
	public GameObject saveMePanel;
	/// <summary>
	/// Set the first time the save-me panel opens. After that a timeout goes straight to the end
	/// panels, and outOfTime no longer ends the challenge or battle recording.
	/// </summary>
	private bool _isSaved = false;
	
	[HideInInspector]
	public int buyMoreFromMode = 0;
	
	//GUI ruby total
	public Text rubyTotalTxt;
	public Text rubyTotalTxt1;
	
	//GUI UI Time Line
	public RectTransform timeLineBar;
	private int timeLineCurrent;
	private int timeLineMax = 300;
	/// <summary>
	/// Width of the time bar when timeLineCurrent equals timeLineMax. updateUITimeLine scales it
	/// linearly, so 150 of 300 seconds gives 114.
	/// </summary>
	private float timeLineMaxBarWidth = 228f;
	public Text timeSecondTxt;
	
	public GameObject timeLineObjectUI;
	
	private bool isPausingGame = false;
	
	//GUI end panel
	private bool _isWin = false;
	public GameObject winPanel;
	public GameObject failPanel;
	
	public DifficultySetting[] classicSettingPrefabs;
	private DifficultySetting classicDifficultySetting;
	
	private int _maxPic = 30;
	public GameObject[] boardPrefabs;
	
	/// <summary>
	/// Holds the three ruby bonuses shown on the win panel: the level (capped at 3), the difficulty
	/// index, and the star count (fixed at 2 in mode 1).
	/// </summary>
	private int[] bonusNumbers = new int[3];
	
	//for win
	public GameObject[] stars;
	public Text[] txtBonuses;
	private int _bonusCount = 0;
	
	private int _starNum = 0;
	private int _starNumCount = 0;
	
	public PicBoardChallenge boardChallengePrefab;
	private PicBoardChallenge _boardChallenge;
	private int _autoTimeCheck = 0;
	
	private int _scoreCount = 0;
	
	public GameObject battleUI;
	public GameObject battleStartUI;
	public GameObject BattleEndUI;
	
	public void showFreeRubyPanel() {
	}
	
	
	void Awake () 
	{
		if(instance == null) {
			instance = this;
		}
		else if(instance != this) {
			Destroy(gameObject);
		}
		
		Instantiate(playSoundPrefab);
		Instantiate(effectManagerPrefab);
		Config.initGameMode();
	}
	
	// Use this for initialization
	void Start () {
		
		// getGameDifficulty is used as an index, so classicSettingPrefabs needs an entry for every
		// difficulty value. In challenge and battle modes the board then overrides both limits.
		classicDifficultySetting = Instantiate(classicSettingPrefabs[Config.getGameDifficulty()]);

		timeLineMax = classicDifficultySetting.numberOfSeconds;
		_maxPic = classicDifficultySetting.maxPic;
		
		if(Config.isChallengeMode() || Config.isBattleMode()) {
			_boardChallenge = Instantiate(boardChallengePrefab);
			_maxPic = _boardChallenge.getMaxPic();
			timeLineMax = _boardChallenge.getNumberOfSeconds();
		}
		
		updateRubyGUI();
		_initGame();
		
		// This runs on scaled time, so paused time does not count. The flag is set on the 21st
		// call, about 21 seconds into unpaused play.
		InvokeRepeating("_checkForShowAdsHome", 1, 1);
		
		if(Config.isChallengeMode()) {
			GameRecorder.instance.startRecord();
		}
		
		if(!Config.isBattleMode()) {
			battleUI.SetActive(false);
		}
		else {
			battleUI.SetActive(true);
		}
		
		if(Config.isBattleMode()) {
			battleStartUI.SetActive(true);
			txtLevel0.gameObject.SetActive(false);
		}
		
	}
	
	private void _checkForShowAdsHome() {
		
		_autoTimeCheck++;
		if(_autoTimeCheck > 20) {
			Config.visitHomeWithAds = true;
			CancelInvoke("_checkForShowAdsHome");
		}
		
	}
	
	public int[,] generateChallengePicInfos() {
		return _boardChallenge.generatePicInfos();
	}
	
	public int getMaxPic() {
		return _maxPic;
	}
	
	public void startCountingTime() {
		InvokeRepeating("_timerCounting", 1, 1);
	}
	
	private void _timerCounting() {
		timeLineCurrent--;
		if(timeLineCurrent < 10) {
			PlaySound.instance.playTimeTick();
		}
		// The repeating call is cancelled inside outOfTime or processEndBattle, so this branch
		// runs once per timeout. The bar is still redrawn afterwards.
		if(timeLineCurrent <= 0) {
			if(Config.isBattleMode()) {
				processEndBattle();
			}
			else {
				outOfTime();
			}
		}
		updateUITimeLine();
	}
	
	public void scoreUp() {
		_scoreCount++;
		if(Config.isChallengeMode() || Config.isBattleMode()) {
			GameRecorder.instance.addVal(_scoreCount, Config.getRuby());
		}
		
		if(Config.isBattleMode()) {
			BattleUI.instance.setMyDollar(_scoreCount);
		}
	}
	
	public int getScore() {
		return _scoreCount;
	}
	
	public void outOfTime (bool isWin = false) {
		CancelInvoke("_timerCounting");
		
		processPauseGame();
		_isWin = isWin;
		
		if(Config.isChallengeMode() || Config.isBattleMode()) {
			// endRecord is skipped for a round that used save-me or was ever paused.
			if(!_isSaved && !_everPaused) {
				GameRecorder.instance.endRecord();
			}
		}
		
		// The level is increased before _showGUIEndGame, so the level bonus and the achievement
		// checks there read the level number after the increase.
		if(_isWin) {
			Config.increaseCurrentLevel();
			_showGUIEndGame(true);
		}
		else {
			if(!_isSaved) {
				// Battle mode never offers save-me. Other modes get one save-me before the fail
				// panel.
				if(Config.isBattleMode()) {
					_showGUIEndGame(_isWin);
				}
				else {
					_showSaveMePanel();
				}
			}
			else {
				_showGUIEndGame(_isWin);
			}
		}
	}
	
	public void processEndBattle() {
		CancelInvoke("_timerCounting");
		
		Time.timeScale = 1.0f;
		// A tie counts as a win: a score equal to GameRecorder's last dollar value sets _isWin.
		if(_scoreCount >= GameRecorder.instance.getLastDollar()) {
			_isWin = true;
		}
		else {
			_isWin = false;
		}
		GameRecorder.instance.endRecord();
		BattleEndUI.SetActive(true);
		BattleEndUI.GetComponent<BattleEndGUI>().showResult();
	}
	
	private bool _everPaused = false;
	
	
	private void _calculateTheStars() {
		int numOfStar = 0;
		if(Config.getGameMode() == 1) {
			numOfStar = 3;
		}
		else {
			// Stars depend on the seconds left: 61 or more gives 3, 31 to 60 gives 2, and anything
			// lower gives 1. At least one star is always animated, and mode 1 has no timer and
			// always gets 3.
			if(timeLineCurrent > 60) {
				numOfStar = 3;
			}
			else if(timeLineCurrent > 30) {
				numOfStar = 2;
			}
			else {
				numOfStar = 1;
			}
		}
		
		_starNum = numOfStar;
	}
	
	private void _calculateTheBonuses() {
		//level clear
		bonusNumbers[0] = Config.getCurrentLevel();
		if(bonusNumbers[0] > 3) {
			bonusNumbers[0] = 3;
		}
		if(Config.getGameMode() == 1) {
			bonusNumbers[1] = Config.getGameDifficulty();
			bonusNumbers[2] = 2;
		}
		else {
			bonusNumbers[1] = Config.getGameDifficulty();
			bonusNumbers[2] = _starNum;
		}
		
		// For example, a level read as 5, difficulty 2 and 45 seconds left give 3 + 2 + 2 = 7
		// rubies.
		Config.addRuby(bonusNumbers[0] + bonusNumbers[1] + bonusNumbers[2]);
		updateRubyGUI();
	}
	
	private void _animateUpdateStars () {
		InvokeRepeating("_animateUpdateStarCounting", 0.5f, 0.5f);
	}
	
	private void _animateUpdateStarCounting() {
		// One star appears every 0.5 seconds. stars must hold at least three objects, since
		// _starNum can be 3.
		stars[_starNumCount].SetActive(true);
		PlaySound.instance.playCatchedGold();
		_starNumCount++;
		if(_starNumCount >= _starNum) {
			_starNumCount = 0;
			CancelInvoke("_animateUpdateStarCounting");
		}
	}
	
	private void _animateUpdateRubyBonus () {
		InvokeRepeating("_animateRubyBonusCounting", 0.5f, 0.5f);
	}
	
	private void _animateRubyBonusCounting() {
		txtBonuses[_bonusCount].text = "+" + bonusNumbers[_bonusCount].ToString();
		
		PlaySound.instance.playCatchedDiamond();
		
		_bonusCount++;
		
		// Exactly three bonus lines are shown, matching bonusNumbers and the first three
		// txtBonuses.
		if(_bonusCount >= 3) {
			CancelInvoke("_animateRubyBonusCounting");
			
			PlaySound.instance.playVictory();
		}
	}
	
	
	private void _showGUIEndGame(bool isWin) {
		
		//update num of play for share review in login panel of title
		Config.addNumberOfPlay();
		
		if(isWin) {
			Time.timeScale = 1;
			winPanel.SetActive(true);
			
			_calculateTheStars();
			
			_calculateTheBonuses();
			_animateUpdateStars();
			
			// Delays are chained off the star count. With 3 stars, the stars appear at 0.5, 1.0
			// and 1.5 s; the bonus counter starts at 2.0 s and ticks at 2.5, 3.0 and 3.5 s; the
			// gift sound plays at 3.7 s and ads show at 4.0 s.
			Invoke("_animateUpdateRubyBonus", (_starNum * 0.5f) + 0.5f);
			
			Invoke("_showAds", (_starNum * 0.5f) + 2.5f);
			
			//show gift box
			if(Config.getNumOfPlay() >= 3 && (Config.getNumOfPlay() % 3) == 0) {
				if(!Config.getRatedForGift()) {
					
					Config.setRateGiftAvailable(true);
					Invoke("_showGiftBox", (_starNum * 0.5f) + 2.2f);
				}
			}
			
			
			if(Config.getGameMode() == 0) {
				if(Config.getCurrentLevel() <= 2) {
					//social is unlocked
					MyGamePlayService.reportArchivement(Archivement.UNLOCK_SOCIAL);
				}
				else if(Config.getCurrentLevel() == 3) {
					//Comfortable level is unlocked
					MyGamePlayService.reportArchivement(Archivement.UNLOCK_COMFORTABLE_MODE);
				}
				else if(Config.getCurrentLevel() == 7) {
					//Step one is unlocked
					MyGamePlayService.reportArchivement(Archivement.UNLOCK_STEP_ONE);
				}
				else if(Config.getCurrentLevel() == 10) {
					//Level upup is unlocked
					MyGamePlayService.reportArchivement(Archivement.UNLOCK_LEVEL_UP);
				}
			}
			
		}
		else {
			PlaySound.instance.playGameOver();
			failPanel.SetActive(true);
			Time.timeScale = 1;
			Invoke("_showAds", 0.5f);
		}
		//update score to leader board
		MyGamePlayService.reportScore(Config.getExp());
		
	}
	
	private void _showGiftBox() {
		PlaySound.instance.playCatchedDiamond();
	}
	
	private void _showAds() {
		AdsManager.showAds();
	}
	
	public void updateUITimeLine(){
		// Nothing clamps the value, so addMoreTime can push the bar past full width. For example,
		// 310 of 300 seconds gives about 235.6.
		float barWidth = (float)timeLineCurrent / timeLineMax * timeLineMaxBarWidth;
		timeLineBar.sizeDelta = new Vector2(barWidth, timeLineBar.sizeDelta.y);
		
		// Shows minutes and zero-padded seconds, so 125 becomes "2:05".
		timeSecondTxt.text = (timeLineCurrent/60).ToString("D1") + ":" + (timeLineCurrent%60).ToString("D2");
	}
	
	
	public void updateRubyGUI() {
		rubyTotalTxt.text = rubyTotalTxt1.text = Config.getRuby().ToString("D1");
		
		if(Config.isBattleMode()) {
			BattleUI.instance.setMyRuby(Config.getRuby());
		}
	}
	
	public void initBattle() {
		startCountingTime();
		GameRecorder.instance.startRecord();
	}
	
	private void _initGame() {
		
		_scoreCount = 0;
		
		// The board prefab follows the screen shape: 16:9 (about 1.78) picks index 0, 16:10 (1.6)
		// or 3:2 (1.5) picks index 1, and 4:3 (about 1.33) picks index 2.
		if(Camera.main.aspect >= 1.7f) {
			Instantiate(boardPrefabs[0]);
		}
		else if(Camera.main.aspect >= 1.5f) {
			Instantiate(boardPrefabs[1]);
		}
		else {
			Instantiate(boardPrefabs[2]);
		}
		
		if(Config.getGameMode() == 1) {
			//comfortable mode - no time line
			timeLineObjectUI.SetActive(false);
		}
		else {
			timeLineCurrent = timeLineMax;
			// In battle mode the timer waits for initBattle, which starts it together with the
			// recording.
			if(!Config.isBattleMode()) {
				startCountingTime();
			}
		}
		
		//init GUI
		string[] difficultyString = new string[]{"easy", "normal", "hard", "very_hard", "super_hard"};
		// difficultyString is ordered to match difficulty indices 0 to 4, which are also language
		// keys. A label reads, for example, "Level: 4 (Hard)".
		txtLevel0.text = txtLevel1.text = Lang.instance.getText("level") + ": " + Config.getCurrentLevel().ToString("D1") + " (" + Lang.instance.getText(difficultyString[Config.getGameDifficulty()]) + ")";
	}
	
	public void _showSaveMePanel () {
		if(_isSaved) return;
		//set this to true to not show save my for next time
		_isSaved = true;
		saveMePanel.SetActive(true);
	}
	
	public void closeSaveMePanel() {
		saveMePanel.SetActive(false);
	}

	public void addMoreTime(int timeInSeconds = 20) {
		timeLineCurrent += timeInSeconds;
		updateUITimeLine();
	}
	
	public bool isEverPaused() {
		return _everPaused;
	}
	
	public void setEverPause(bool pauseVal) {
		_everPaused = pauseVal;
	}
	
	//fun processing
	public void pauseGame() {
		// Any pause marks the round, which later stops outOfTime from ending the challenge or
		// battle recording.
		_everPaused = true;
		pausedPanel.SetActive(true);
		pausedTxtLevel0.text = pausedTxtLevel1.text = Lang.instance.getText("level") + " " + Config.getCurrentLevel().ToString("D1");
		processPauseGame();
	}
	
	public void processPauseGame() {
		isPausingGame = true;
		Time.timeScale = 0;
	}
	
	public bool isPausing() {
		return isPausingGame;
	}
	
	public void showBuyMoreRuby(int fromMode = 0) {
		PlaySound.instance.playTouch();
	}
	
	public void continueGame() {
		pausedPanel.SetActive(false);
		processContinueGame();
	}
	
	public void ClickNextLevel() {
		PlaySound.instance.playTouch();
		Config.loadCurrentLevel();
	}
	
	public void ClickHome() {
		PlaySound.instance.playTouch();
		Time.timeScale = 1;
		Config.loadScene("Title");
	}
	
	public void processContinueGame() {
		isPausingGame = false;
		Time.timeScale = 1;
		
		// IsInvoking stops a second timer from starting. Comfortable mode (mode 1) has no timer to
		// resume.
		if(!IsInvoking("_timerCounting") && Config.getGameMode() != 1) {
			startCountingTime();
		}
	}

	private Vector3 _getWorldVector3(int x, int y) {
		return Camera.main.ViewportToWorldPoint(new Vector3(x, y, Camera.main.nearClipPlane));
	}
}
