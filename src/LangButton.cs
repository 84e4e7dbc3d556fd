using UnityEngine;

public class LangButton : MonoBehaviour {
	public string languageCodeSelect = "en"; //default is En
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void disableMe () {
		gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
	}
	
	public void enableMe () {
		gameObject.GetComponent<UnityEngine.UI.Button>().interactable = true;
	}
	
	/// <summary>
	/// Saves the choice, reloads the tables, and then repaints the registered texts.
	/// </summary>
	public void ClickMe() {
		Lang.instance.currentLanguageCode = languageCodeSelect;
		Lang.instance.initLanguageToRestart();
		Lang.instance.updateGUILang();
		
		GUISound.instance.playTouch();
		
		//close myself
		LanguagePanelGUI.instance.ClickCloseMe();
		
		if(SettingUI.instance != null) {
			SettingUI.instance.updateCurrentLangCode();
		}
	}
}
