/*
 * Runs the post-battle result screen for the local player and the opponent. Start fills in both
 * names and avatars and hides every reward widget. An outside call to showResult then starts a
 * timed Invoke chain: the player's score shows at 0.5 s and the opponent's replay total at 1.0 s.
 * The winner appears one second later, followed by the ruby, exp and cups badges at 0.3 s steps.
 * _showWin writes the rewards to Config, and Replay sends a new battle request whose callback
 * either loads the Main scene or shows an error.
 */
using UnityEngine;
using UnityEngine.UI;
using LIPBattle;

public class BattleEndGUI : MonoBehaviour {
    /// <summary>
    /// In every paired array, index 0 is the local player and index 1 is the opponent.
    /// </summary>
    public AvatarLoader[] avatarImgs;
    public Text[] usernameTxts;
    private OpponentInfo _opponent;
    public Text[] dollarTxts;
    public GameObject[] winners;
    public GameObject matchingPanel;
    public Text infoTxt;
    public GameObject closeButton;
    public GameObject moreRubyObject;
    public Text moreRubyTxt;
    public GameObject expObject;
    public Text moreExpTxt;
    public GameObject cupsObject;
    public Text moreCupsTxt;
    public GameObject replayButton;

    /// <summary>
    /// Both totals are filled by the timed steps before _showWin compares them.
    /// </summary>
    private int _myDollar;
    private int _opponentDollar;
    /// <summary>
    /// Set in _showWin and read by the three delayed badge methods to choose their sound.
    /// </summary>
    private bool _isWinBattle;

    void Start () {
        _opponent = AccountManager.instance.getOpponentInfo();

        usernameTxts[0].text = AccountManager.instance.getUsername();
        usernameTxts[1].text = _opponent.username;

        avatarImgs[0].setAvatarURL(AccountManager.instance.getAvatarURL(), true);
        avatarImgs[1].setAvatarURL(_opponent.avatar_url, false);

		// These stay hidden until the Invoke chain or the matching flow reveals them.
		winners[0].SetActive (false);
		winners[1].SetActive (false);
        closeButton.SetActive(false);
        moreRubyObject.SetActive(false);
        expObject.SetActive(false);
        replayButton.SetActive(false);
        cupsObject.SetActive(false);
    }

    public void showResult(){
        // The score is captured at once but displayed only after the 0.5 s delay.
        _myDollar = GameManager.instance.getScore();
        Invoke("_showMyDollar",0.5f);
        Invoke("_showOpponentDollar",1.0f);
    }

    private void _showMyDollar(){
        PlaySound.instance.playCatchedGold();
        dollarTxts[0].text = _myDollar.ToString("D1");
    }

    private void _showOpponentDollar(){
        // The opponent replay is stopped before its last dollar total is read as their score.
        GameRecorder.instance.stopReplay();

        CancelInvoke("_showOpponentDollar");
        PlaySound.instance.playCatchedGold();
        _opponentDollar = GameRecorder.instance.getLastDollar();
        dollarTxts[1].text = _opponentDollar.ToString("D1");
        Invoke("_showWin",1.0f);
    }

    private void _showWin(){
        int point = 0;
        // Ties count as wins: 300 against 300 takes this branch.
        if(_myDollar >= _opponentDollar){
            _isWinBattle = true;
            winners[0].SetActive(true);
            PlaySound.instance.playCatchedDiamond();
            Invoke("_showMoreRuby",0.3f);
            Invoke("_showMoreExp",0.6f);
            Invoke("_showMoreCups",0.9f);
            // By the local clock, a weekend win adds 2 rubies and a weekday win adds 1.
            if((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Saturday)||(System.DateTime.Now.DayOfWeek == System.DayOfWeek.Sunday)){
                Config.addRuby(2);
                moreRubyTxt.text = "+2";
            }else{
                Config.addRuby(1);
                moreRubyTxt.text = "+1";
            }
            Config.exp += 2;
            moreExpTxt.text = "+2";
            point = GameRecorder.instance.getCups();
            // Wins show the cups with a plus sign, for example +5, while the lose branch prints
            // the value with no prefix.
            moreCupsTxt.text = "+"+point.ToString("D1");
        }else{  // lose
            _isWinBattle = false;
            winners[1].SetActive(true);
            PlaySound.instance.playCatchedRock();
            Config.exp -= 1;            
            moreExpTxt.text = "-1";
            moreRubyTxt.text = "+0";
            point = GameRecorder.instance.getCups();
            moreCupsTxt.text = point.ToString("D1");
            Invoke("_showMoreRuby",0.3f);
            Invoke("_showMoreExp",0.6f);
            Invoke("_showMoreCups",0.9f);
        }

        // The count is incremented before the parity check, so starting from 0, ads show after the
        // 2nd, 4th and later even battles.
        _logBattleLover();

        // show ads
        if(Config.numOfBattle %2 == 0){
            _showAds();
        }
    }

    private void _showAds(){
        AdsManager.showAds();
    }

    private void _logBattleLover(){
        Config.numOfBattle += 1;
    }


    private void _showMoreRuby(){
        if(_isWinBattle){
            PlaySound.instance.playCatchedDiamond();
        }else{
            PlaySound.instance.playCatchedRock();
        }
        moreRubyObject.SetActive(true);
    }

    private void _showMoreExp(){
        if(_isWinBattle){
            PlaySound.instance.playCatchedDiamond();
        }else{
            PlaySound.instance.playCatchedRock();
        }
        expObject.SetActive(true);
    }
    private void _showMoreCups(){
        if(_isWinBattle){
            PlaySound.instance.playCatchedDiamond();
        }else{
            PlaySound.instance.playCatchedRock();
        }
        cupsObject.SetActive(true);
        replayButton.SetActive(true);
    }


    // public
    public void ClickReplay(){
        PlaySound.instance.playTouch();
        matchingPanel.SetActive(true);
        infoTxt.text = Lang.instance.getText("auto_matching");
        // The close button appears after 5 s, or immediately when the request fails;
        // ClickCloseMatching cancels this timer.
        Invoke("showCloseButton",5);
        // The callback must be set before the request is sent so that the response reaches this
        // screen.
        AccountManager.instance.onGetBattleInfo = onBattleCallBack;
        AccountManager.instance.sendBattleRequest();
    }

    public void ClickCloseMatching(){
        PlaySound.instance.playTouch();
        matchingPanel.SetActive(false);
        CancelInvoke("showCloseButton");
        AccountManager.instance.onGetBattleInfo = null;
    }
    private void showCloseButton(){
        closeButton.SetActive(true);
    }
    /// <summary>
    /// On success, the new opponent's challenge index becomes the current level and the Main scene
    /// loads; on failure, the message is shown with the close button.
    /// </summary>
    public void onBattleCallBack(bool isSuccess, string message){
        if(isSuccess){
            _opponent = AccountManager.instance.getOpponentInfo();
            infoTxt.text = _opponent.username;
            Config.setBattleMode();
            // Convert.ToInt32 throws on non-numeric text.
            Config.setCurrentLevel( System.Convert.ToInt32(_opponent.chall_index) );
            Config.loadCurrentLevel();
            Config.loadScene("Main");

        }else{
            showCloseButton();
            infoTxt.text = message;
        }
    }

    public void ClickBack(){
        PlaySound.instance.playTouch();
        Config.loadScene("Battle");
    }
}
