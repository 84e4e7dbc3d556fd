/*
 * Keeps one shared translator. It picks a word store from the saved language code, or from the
 * system language on first run, and getText answers from that store, then from English, then with
 * "Unknown". Start fills the labels in txtLangs using the key at the same index in strKey, and
 * updateGUILang can refill them after a switch.
 */
using UnityEngine;

using UnityEngine.UI;


public class Lang : MonoBehaviour {
	public static Lang instance = null;
	
	public string defaultLanguageCode = "en"; //default language code for this app
	
	private string _langCode = "en";
	private LangStore _langProvider, _fallbackLangProvider;
	
	public Text[] txtLangs;
	public string[] strKey;
	
	void Awake () {
		if(instance == null)
			instance = this;
		
		else if(instance != this)
			Destroy(gameObject);
		
		_initLang();
	}
	
	void Start () {
		updateGUILang();
	}
	
	public void updateGUILang() {
		// strKey must be at least as long as txtLangs. Entries with a null label or an empty key
		// are skipped.
		for(int i = 0; i < txtLangs.Length; i++) {
			_translateTextGUI(i, strKey[i]);
		}
	}
	
	//methods for interface
	public string currentLanguageCode {
		get {
			return PlayerPrefs.GetString ("lang_code", defaultLanguageCode);
		}
		set {
			PlayerPrefs.SetString ("lang_code", value);
		}
	}
	
	private void _translateTextGUI(int tIndex, string sKey) {
		if(txtLangs[tIndex] == null || sKey == "") {
			return;
		}
		
		txtLangs[tIndex].text = getText(sKey);
	}
	
	public void initLanguageToRestart() {
		_initLang();
	}
	
	private void _initLang() {
		string langCode = PlayerPrefs.GetString ("lang_code", "unknown");
		// setLanguage saves the code it receives, so the system language is only checked until a
		// code has been saved.
		if(langCode == "unknown") {
			langCode = _getLangCodeFromSystemLanguage();
		}
		setLanguage(langCode);
	}
	
	private string _getLangCodeFromSystemLanguage() {
		string sk = Application.systemLanguage.ToString();
		string langCode = defaultLanguageCode;
		switch(sk) {
		case "English":
			langCode = "en";
			break;
		case "Vietnamese":
			langCode = "vi";
			break;
		
		case "Korean":
			langCode = "kr";
			break;
		
		case "Spanish":
			langCode = "es";
			break;
		
		case "French":
			langCode = "fr";
			break;
		}
		
		return langCode;
	}
	
	/// <summary>
	/// Codes without their own store fall back to English text, but the raw code is still saved and
	/// returned by getLangCode.
	/// </summary>
	private void setLanguage(string langCode = "en"){
		currentLanguageCode = langCode;
		_langCode = langCode;
		
		
		switch (langCode) {
		
		case "vi":
			_langProvider = new LangVi();
			break;
			
		case "kr":
			_langProvider = new LangKr();
			break;
		
		case "es":
			_langProvider = new LangEs();
			break;
		
		case "fr":
			_langProvider = new LangFr();
			break;
			
		case "en":
		default:
			_langProvider = new LangEn();
			break;			
		}
		
		_langProvider.initLang();
		
		// The English fallback is built once and kept across language switches.
		if(_fallbackLangProvider == null) {
			_fallbackLangProvider = new LangEn();
			_fallbackLangProvider.initLang();
		}
	}
	
	public string getLangCode() {
		return _langCode;
	}
	
	public string getText(string key) {
		if(_langProvider.words.ContainsKey(key) ){
			return _langProvider.words[key];
		}
		
		if(_fallbackLangProvider.words.ContainsKey(key)){
			return _fallbackLangProvider.words[key];
		}
		
		return "Unknown";
	}
}
