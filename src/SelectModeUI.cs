/*
 * Runs the battle-mode selection panel: each entry point first checks the login state and
 * otherwise opens the title screen's account panel. ClickLoadBattle goes straight to the Battle
 * scene, while ClickBattle starts online matching. Matching shows the matching panel, registers
 * onBattleCallBack on AccountManager, then sends the request. The result arrives in
 * onBattleCallBack, which either loads the opponent's challenge level or shows the error message.
 * The close button appears after five seconds or at once on failure, and ClickCloseMatching undoes
 * the timer and the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using LIPBattle;
public class SelectModeUI : MonoBehaviour {

    public GameObject matchingPanel;
    public Text infoTxt;
    private OpponentInfo _opponent;
    public GameObject closeButton;
    public Text countdownTxt;
    private int _count = 3;

	// Use this for initialization
	void Start () {
        // The close button stays hidden until showCloseButton runs, either five seconds into
        // matching or at once when matching cannot start or fails.
        closeButton.SetActive(false);
	}

	private void showCloseButton(){
        closeButton.SetActive(true);
    }

    public void ClickBack(){
        GUISound.instance.playTouch();
        gameObject.SetActive(false);
    }

    public void ClickLoadBattle() {

        if (AccountManager.isLogined) {
            GUISound.instance.playTouch();
            Config.setBattleMode();
            Config.loadScene("Battle");
        }
        else {
            // Without a login, the account panel opens only when the title canvas singleton
            // exists; otherwise the click does nothing.
            if (TitleCanvasHandler.instance != null) {
                TitleCanvasHandler.instance.ClickShowAccountPanel();
            }
        }

    }

	public void ClickBattle(){
        if (AccountManager.isLogined) {
            if (Config.isConnectedInternet()) {
                GUISound.instance.playTouch();
                matchingPanel.SetActive(true);
                infoTxt.text = Lang.instance.getText("auto_matching");
                // Invoke finds showCloseButton by its string name, and ClickCloseMatching cancels
                // it by the same name, so renaming the method breaks both calls.
                Invoke("showCloseButton", 5 );        
                // The handler is set before the request is sent so that the reply is delivered to
                // onBattleCallBack.
                AccountManager.instance.onGetBattleInfo = onBattleCallBack;
                AccountManager.instance.sendBattleRequest();
            } else {
                infoTxt.text = Lang.instance.getText("netowrk_not_found");
                showCloseButton();     
            }
        }
        else {
            if (TitleCanvasHandler.instance != null)
            {
                TitleCanvasHandler.instance.ClickShowAccountPanel();
            }
        }
    }

    public void ClickCloseMatching(){
        GUISound.instance.playTouch();
        matchingPanel.SetActive(false);
        CancelInvoke("showCloseButton");
        // Clearing the handler means a reply that arrives after the panel is closed no longer
        // reaches onBattleCallBack through this field.
        AccountManager.instance.onGetBattleInfo = null;
    }

    public void onBattleCallBack(bool isSuccess, string message){
        if(isSuccess){
            _opponent = AccountManager.instance.getOpponentInfo();
            infoTxt.text = _opponent.username;
            Config.setBattleMode();
            // The opponent's chall_index becomes the current level, and the following line loads
            // that level in battle mode.
            Config.setCurrentLevel(System.Convert.ToInt32(_opponent.chall_index));
            Config.loadCurrentLevel();
        }else{
            showCloseButton();
            infoTxt.text = message;
        }
    }

    // 카운트 다운 동기화
    private void _countDown(){
      	// With _count starting at 3, calls show 2, 1, then 0, and the third call stops the repeat
      	// and loads the opponent's level.
      	_count--;
        countdownTxt.text = _count.ToString("D1");
        GUISound.instance.playTimeTick();
        GUISound.instance.playTouch();
        if(_count <= 0){
          	CancelInvoke("_countDown");
          	Config.setCurrentLevel(System.Convert.ToInt32(_opponent.chall_index));
            Config.loadCurrentLevel();
        }
    }

}
