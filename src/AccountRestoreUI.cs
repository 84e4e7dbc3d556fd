/*
 * Resolves which progress to keep: ClickUseServer applies the server ruby already held by
 * AccountManager and refreshes title and account UI, while ClickUserLocal uploads local values
 * with a non-silent save.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

public class AccountRestoreUI : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}

	public void ClickUseServer(){
		gameObject.SetActive(false);
		GUISound.instance.playTouch();
		AccountManager.instance.restoreUserData();
        if (TitleCanvasHandler.instance != null) {
            TitleCanvasHandler.instance.updateUIRuby();
        }
        if (AccountGUI.instance != null) {
			AccountGUI.instance.showAccountInfoBox();
			AccountGUI.instance.reloadAvatar();
		}
	}

	public void ClickUserLocal(){
		gameObject.SetActive(false);
		GUISound.instance.playTouch();
		AccountManager.instance.saveDataToServer();
	}
}
