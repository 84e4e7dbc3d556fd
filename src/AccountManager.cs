/*
 * Keeps one persistent account object that talks to a remote HTTP API for login, registration,
 * saving and restoring ruby and experience, battle opponent lookup and weekly cup results, and
 * stores login state and the account JSON in PlayerPrefs. Most request methods check and set the
 * shared _isSendingData flag, then start a coroutine that clears the flag when the web request
 * returns and reports through a delegate field. Successful login, register and restore responses
 * are saved as one JSON string and unpacked into _user, whose user_id later request URLs depend
 * on. Awake rebuilds _user from the saved JSON, and Start begins a repeating background save.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using SimpleJSON;
using UnityEngine.SocialPlatforms;

public class AccountManager : MonoBehaviour 
{
	/// <summary>
	/// Set by the first Awake; any later copy of this component destroys its own GameObject.
	/// </summary>
	public static AccountManager instance;

	/// <summary>
	/// A struct held in the _user field, so field assignments below change _user in place.
	/// </summary>
	struct UserInfo
	{
		public string user_id;
		public string username;
		public string user_email;
		public string account_type; //local, google, facebook
		public string avatar_url;
		public int user_exp;

		public JSONNode user_data;
	}

    /// <summary>
    /// Persisted in PlayerPrefs and static, so it can be read without an instance; reads as
    /// Config.GUEST until something sets it.
    /// </summary>
    public static int accountType
    {
        get { return PlayerPrefs.GetInt("account_type", Config.GUEST); }
        set { PlayerPrefs.SetInt("account_type", value); }
    }

    /// <summary>
    /// When non-empty, getAvatarURL returns this instead of the server avatar; logout clears it.
    /// </summary>
    public string avatarURLNew {
        get { return PlayerPrefs.GetString("avatar_url_new", ""); }
        set { PlayerPrefs.SetString("avatar_url_new", value); }
    }

    public string apiURL;
    /// <summary>
    /// onLogin is shared by both password login and Google login-or-register; the login, register,
    /// save, restore and weekly-list callbacks are called without a null check, so they must be
    /// assigned before the matching request completes.
    /// </summary>
    public delegate void OnLogin(bool isSuccess, JSONNode jsonData, string message = "");
    public OnLogin onLogin;
    public delegate void OnRegister(bool isSuccess, JSONNode jsonData, string message = "");
	public OnRegister onRegister;
	public delegate void OnSaveData(bool isSuccess = true, string message = "");
    public OnSaveData onSaveData;
    public delegate void OnRestoreData(bool isSuccess, JSONNode jsonData, string message = "");
    public OnRestoreData onRestoreData;
	public delegate void OnGetBattleInfo(bool isSuccess, string message = "");
	public OnGetBattleInfo onGetBattleInfo;
    public delegate void OnGetWeeklyList(string json = "");
    public OnGetWeeklyList onGetWeeklyList;
    public delegate void OnGetBattleResult(bool needUpdate, string json = "");
    public OnGetBattleResult onGetBattleResult;

	/// <summary>
	/// Set from the isSilence argument; when true, restore skips its result callbacks, and save
	/// skips callbacks for responses that arrive, while network errors still reach onSaveData.
	/// </summary>
	bool _isBackgroundSave = false;

	UserInfo _user;
	LIPBattle.OpponentInfo _opponent;
	/// <summary>
	/// One in-flight guard shared by login, register, save, restore, battle and weekly-list calls;
	/// a call made while it is true is dropped, except sendBattleRequest, which retries.
	/// </summary>
	bool _isSendingData = false;

	public string gameID = "1";

	void Awake () 
	{
        if (instance == null) {
            instance = this;
        } else if (instance != this) {
            Destroy(gameObject);
        }
        // Restores _user from the stored response so user_id is available before any network call
        // this session.
        if (isLogined) {
            _updateUserFromJSONData();
        }
        DontDestroyOnLoad(this);
    }

	void Start() 
	{
        updateUIUsername();

        if (!isLogined) {
            MyGamePlayService.auth();
        }

        // First run after 5 seconds, then every 30 seconds; the method is found by name, so
        // renaming autoUpdateToServer breaks it.
        InvokeRepeating("autoUpdateToServer", 5.0f, 30.0f);
    }

    #region classic-target

    int[] _classicTargets;
    /// <summary>
    /// Falls back to the formula when no table is loaded; past the table end it returns the last
    /// target plus 1,000,000, so with the 1001-entry table any lv of 1001 or more gets that value.
    /// </summary>
    public int getClassicTarget(int lv)
    {
        if (_classicTargets == null) {
            return _getClassicTargetSecondChance(lv);
        }
        if (lv >= _classicTargets.Length) {
            return _classicTargets[_classicTargets.Length -1] + 1000000;
        }
        return _classicTargets[lv];
    }

    /// <summary>
    /// Level 5 gives n=4, bn=3*4/2=6, so 1195*4-650*3+270*6=4450; from level 27 (n=26, where
    /// (n-1)n/2 first reaches 325) bn becomes 300+(n-24)*17=334, giving 105000; level 1 gives 650.
    /// </summary>
    int _getClassicTargetSecondChance(int level)
    {
        int n = level - 1;

        int bn = 0;
        //(n-1)n/2;
        if ((bn = ((n - 1) * (n - 1 + 1)) / 2) >= 325) { 
            bn = 300 + (n - 24) * 17;
        }
        return 1195 * n - 650 * (n - 1) + 270 * bn;
    }

    /// <summary>
    /// The cached string is applied first so a table exists offline; a later successful download
    /// replaces it.
    /// </summary>
    void _loadClassicTarget () {
        string sClassicTarget = PlayerPrefs.GetString("classic_string_target", "");
        if (sClassicTarget != "") {
            _processClassicString(sClassicTarget);
        }
        if (Config.isConnectedInternet()) {
            StartCoroutine(_sendGetClassicTargets());
        }
    }

    /// <summary>
    /// Always builds 1001 entries: loaded values fill the start and each remaining entry is the
    /// previous one plus a random 4000 to 5999, so loaded [100,200,300] makes entry 3 equal 300
    /// plus that random step.
    /// </summary>
    void _processClassicString(string sData) {
        int levelCount = 1001;

        JSONArray jData = JSON.Parse(sData) as JSONArray;
        int loadLength = jData.Count;
        _classicTargets = new int[levelCount];
        for (int i = 0; i < loadLength; i++) {
            _classicTargets[i] = jData[i].AsInt;
        }
        for (int i = loadLength; i < levelCount; i++) {
            _classicTargets[i] = _classicTargets[i-1] + Random.Range(4000, 6000);
        }
    }

    void _loadLocalClassicTarget()
    {
        // Builds the table from the text asset at classic/goldminer_classic_target under
        // Resources.
        TextAsset assetJSON = Resources.Load("classic/goldminer_classic_target") as TextAsset;
        _processClassicString(assetJSON.text);
    }

    IEnumerator _sendGetClassicTargets() {
        WWWForm form = new WWWForm();
        form.AddField("rand",Random.Range(0,10000));

        string url = apiURL+ "get_config_classic/";
        var w = UnityWebRequest.Post(url, form);
        yield return w.SendWebRequest();
        _isSendingData = false;
        if (!w.isNetworkError && !w.isHttpError) {
            // The response is cached only on success, so a failed download keeps the previous
            // offline copy.
            PlayerPrefs.SetString("classic_string_target", w.downloadHandler.text);
            _processClassicString(w.downloadHandler.text);
        }
        w.Dispose();
    }
    #endregion
    public void updateUIUsername()
    {
        if (ProfileInfoUI.instance != null) {
            ProfileInfoUI.instance.updateUI();
        }
    }

    public string getUsername() {
        if (isLogined) {
            return _user.username;
        }
        // Guests get the localized guest_name text rather than a stored name.
        return Lang.instance.getText("guest_name");
    }

    public string getAvatarURL()
    {
        if (isLogined) {
            if (avatarURLNew != "") {
                return avatarURLNew;
            }
            return _user.avatar_url;
        }
        // "0" is what AvatarLoader maps to the built-in default avatar.
        return "0";
    }

    public string getUserID()
    {
        if (isLogined) {
			return _user.user_id;
		}
		return "";
    }

    public void updateAccountInfo() {}

    #region login-stuff
    //account info
    public static bool isLogined {
        // Stored as 1 or 0 so login state survives restarts; static so other classes can check it
        // without an instance.
        get { return PlayerPrefs.GetInt("account_logined", 0) == 1;}
        set { 
            if (value) {
                PlayerPrefs.SetInt("account_logined", 1);
            } else {
                PlayerPrefs.SetInt("account_logined", 0);
            }
        }
    }

    public string userInfoJSONString {
        // Holds the whole raw response text of the last successful login, register or restore, not
        // just its data node.
        get { return PlayerPrefs.GetString("account_json", ""); }
        set { PlayerPrefs.SetString("account_json", value); }
    }

    public void login(string username, string user_pass){
		if (_isSendingData) {
			return;
		}
		_isSendingData = true;
		StartCoroutine(ProcessSendLogin(username, user_pass));
	} 

    public void loginOrRegisterGoogle(string userid, string username, string avatarURL) {
        if (_isSendingData) {
            return;
        }
        _isSendingData = true;
        // The account type becomes GOOGLE before the request is sent and stays so even if the
        // login fails.
        accountType = Config.GOOGLE;
        StartCoroutine(ProcessSendLoginOrRegister(userid, username, avatarURL));
    }

    public void logout() {
        // Only the flag is cleared; the stored account JSON and _user fields stay as they were.
        isLogined = false;
        updateUIUsername();

        if (accountType == Config.GOOGLE) {
            accountType = Config.GUEST;
        }
        avatarURLNew = "";
    }
    #endregion
    #region Saving-Data

    /// <summary>
    /// Update the score.
    /// </summary>
    public void saveDataToServer(bool isSilence=false)
	{
		if (_isSendingData) {
			return;
		}
		_isSendingData = true;
		// The flag is shared with the coroutine, which reads it when the response arrives and
		// resets it to false at the end.
		_isBackgroundSave = isSilence;
		StartCoroutine(ProcessSaveData());
	}

	/// <summary>
	/// Restore the score.
	/// </summary>
	public void restoreDataFromServer(bool isSilence=false)
	{
		// Needs a logged-in user because the request URL is built from _user.user_id.
		if (!isLogined) {
			return;
		}
		if (_isSendingData) {
			return;
		}
		_isBackgroundSave = isSilence;
		_isSendingData = true;
		StartCoroutine(ProcessSendRestore());
	}
    #endregion

    #region Register/Login
    public void register(string username, string user_pass, string user_email, string user_id = "")
	{
		if (_isSendingData) {
			return;
		}
		_isSendingData = true;
		StartCoroutine(ProcessSendRegister(username, user_pass, user_email, user_id));
	}

	IEnumerator ProcessSendRegister(string username, string user_pass, string user_email, string user_id = "")
	{
		if (user_id == "") {
			// Without a given id, one is built as "r", the timestamp without padding and the
			// device identifier, e.g. "r123" followed by the device id.
			user_id = "r" + Config.getCurrentTimeStamp().ToString("D1") + SystemInfo.deviceUniqueIdentifier;
		}

		WWWForm form = new WWWForm();
		form.AddField("username",username);
		form.AddField("user_pass",user_pass);
		form.AddField("user_email",user_email);
		form.AddField("user_id",user_id);
		// Registration sends GUEST as account_type; Google accounts use loginOrRegisterGoogle
		// instead.
		form.AddField("account_type",Config.GUEST);
		if (Config.isIOS()) {
			form.AddField("platform","ios");
		} else if (Config.isAndroid()) {
			form.AddField("platform","android");
		} else {
			form.AddField("platform","other");
		}

		string url = apiURL + "register/" + gameID;
		var w = UnityWebRequest.Post(url, form);
		yield return w.SendWebRequest();
		// Cleared before callbacks run so a callback, or the save at the end, can start a new
		// request.
		_isSendingData = false;
        if (w.isNetworkError || w.isHttpError)
        {
            onRegister(false, null, w.error);
        }
        else
        {
            JSONNode n = JSON.Parse(w.downloadHandler.text);
            // An errorcode of 0 means failure here and any other value success; a missing
            // errorcode also reads as 0.
            if (n["errorcode"].AsInt == 0)
            {
                onRegister(false, null, n["message"]);
            }
            else
            {
                _updateStringToUserData(w.downloadHandler.text, n);

                isLogined = true;
                onRegister(true, n["data"]);
				updateUIUsername();

                // A silent save pushes the current local ruby and experience to the newly created
                // account.
                saveDataToServer(true);
            }
        }
		w.Dispose();
	}

	IEnumerator ProcessSendLogin(string username, string user_pass)
	{
		WWWForm form = new WWWForm();
		form.AddField("username",username);
		form.AddField("user_pass",user_pass);
		string url = apiURL + "login/" + gameID;
		var w = UnityWebRequest.Post(url, form);
		yield return w.SendWebRequest();
		_isSendingData = false;
        if (w.isNetworkError || w.isHttpError)
        {
            onLogin(false, null, w.error);
        }
        else
        {
            JSONNode n = JSON.Parse(w.downloadHandler.text);
            if (n["errorcode"].AsInt == 0)
            {
                onLogin(false, null, n["message"]);
            }
            else
            {
                _updateStringToUserData(w.downloadHandler.text, n);

                isLogined = true;
                onLogin(true, n["data"]);
                updateUIUsername();
            }
        }
		w.Dispose();
	}

    #endregion

    #region battle-request

    //****** Normal battle - End
    public void sendBattleRequest(){
		if (_isSendingData) {
			// Instead of dropping the call, it retries every 2 seconds until the shared flag
			// clears.
			Invoke("sendBattleRequest", 2);
			return;
		}
		_isSendingData = true;
		StartCoroutine(ProcessGetBattleInfo());
	}

	IEnumerator ProcessGetBattleInfo()
	{
		WWWForm form = new WWWForm();
		form.AddField("ruby",Config.getRuby());
		// Opponent lookup uses the user id and Config.maxLevel in the URL, with the current ruby
		// sent as form data.
		string url = apiURL+"getrecord/" + _user.user_id + "/" + Config.maxLevel;
		var w = UnityWebRequest.Post(url, form);
		yield return w.SendWebRequest();
		_isSendingData = false;
        if (w.isNetworkError || w.isHttpError)
        {
            onGetBattleInfo?.Invoke(false, w.error);
        }
        else
        {
            JSONNode n = JSON.Parse(w.downloadHandler.text);
            if (n["errorcode"].AsInt == 0)
            {
                onGetBattleInfo?.Invoke(false, n["message"]);
            }else{
                JSONNode data = n["data"];

                // Fields are copied into _opponent, which getOpponentInfo returns after
                // onGetBattleInfo reports success.
                _opponent.record_id = data["record_id"];
                _opponent.replay_data = data["replay_data"];
                _opponent.user_id = data["user_id"];
                _opponent.chall_index = data["chall_index"];
                _opponent.username = data["username"];
                _opponent.avatar_url = data["avatar_url"];
                _opponent.user_exp = data["user_exp"].AsInt;

                onGetBattleInfo?.Invoke(true);
            }
        }
		w.Dispose();
	}
    #endregion

    #region weekly-cups

    public void sendWeeklyCupsRequest(){
		if (_isSendingData) {
			return;
		}
		_isSendingData = true;
		StartCoroutine(ProcessGetWeeklyCups());
	}

    IEnumerator ProcessGetWeeklyCups()
	{
		WWWForm form = new WWWForm();
		form.AddField("user_id",_user.user_id);

		string url = apiURL + "getweeklycups/"+ Config.weeklyCups.ToString("D1") + "/"+ _user.user_id;
		var w = UnityWebRequest.Post(url, form);
		yield return w.SendWebRequest();
		_isSendingData = false;
        // Only a successful response reaches onGetWeeklyList; failures produce no callback at all.
        if (!w.isNetworkError && !w.isHttpError)
        {
            onGetWeeklyList(w.downloadHandler.text);
        }
		w.Dispose();
	}

    /// <summary>
    /// Get Last Weekly Cups Id
    /// </summary>
    public static string currentWeeklyCupsId {
        // Reads "0" until a weekly cups id has been stored.
        get { return PlayerPrefs.GetString("weekly_cups_id", "0");}
        set { PlayerPrefs.SetString("weekly_cups_id", value); }
    }

    public static string lastWeeklyCupsInfo {
        get { return PlayerPrefs.GetString("last_weekly_cups_info", "");}
        set { PlayerPrefs.SetString("last_weekly_cups_info", value); }
    }
    public static int lastSendingBattleResultTime {
        // Timestamp of the last battle-result request, used to throttle
        // sendBattleWeeklyCupsResultRequest.
        get { return PlayerPrefs.GetInt("last_send_battle", 0);}
        set { PlayerPrefs.SetInt("last_send_battle", value); }
    }

    public void sendBattleWeeklyCupsResultRequest(){
        // A request goes out only online and more than 1000 timestamp units after the last one;
        // e.g. last 5000 and now 5800 gives 800, so the cached result is replayed with needUpdate
        // false instead.
        if (Config.isConnectedInternet() && Config.getCurrentTimeStamp() - lastSendingBattleResultTime > 1000) {
            //can send new request now;
            lastSendingBattleResultTime = Config.getCurrentTimeStamp();
            // The send time is recorded before the request, so a failed request still blocks
            // retries for the same window.
            StartCoroutine(ProcessGetBattleResult());
            return;
        }
        if (lastWeeklyCupsInfo != "") {
            onGetBattleResult(false, lastWeeklyCupsInfo);}
    }

    /// <summary>
    /// Does not touch _isSendingData, so it can run alongside other requests.
    /// </summary>
    IEnumerator ProcessGetBattleResult()
	{
		WWWForm form = new WWWForm();
		form.AddField("user_exp",Config.exp);

		string url = apiURL +"getweekly_battle_result/"+ _user.user_id + "/" + currentWeeklyCupsId;
		var w = UnityWebRequest.Post(url, form);
		yield return w.SendWebRequest();
        if (!w.isNetworkError && !w.isHttpError)
        {
            JSONNode n = JSON.Parse(w.downloadHandler.text);
            // Here a non-zero errorcode counts as success, and only then is the response cached
            // for later replays.
            if (n["errorcode"].AsInt != 0) {
                lastWeeklyCupsInfo = w.downloadHandler.text;
                if (onGetBattleResult != null) {
                    onGetBattleResult(true, w.downloadHandler.text);
                }
            }
        }
		w.Dispose();
	}

    #endregion
    public LIPBattle.OpponentInfo getOpponentInfo()
	{
		return _opponent;
	}
    /** Private function **/
    IEnumerator ProcessSendLoginOrRegister(string userid, string username, string avatarURL)
	{
		// Follows the same response handling as ProcessSendLogin, reporting through onLogin, but
		// sends the Google id, name and avatar URL with no password.
		WWWForm form = new WWWForm();
		form.AddField("user_id",userid);
		form.AddField("username",username);
        form.AddField("avatar_url", avatarURL);
		form.AddField("account_type", Config.GOOGLE);
		if (Config.isIOS()) {
			form.AddField("platform","ios");
		} else if (Config.isAndroid()) {
			form.AddField("platform","android");
		} else {
			form.AddField("platform","other");
		}

		string url = apiURL + "loginorregister/" + gameID;
		var w = UnityWebRequest.Post(url, form);
		yield return w.SendWebRequest();
		_isSendingData = false;
		if (w.isNetworkError || w.isHttpError)
		{
			onLogin(false, null, w.error);
		}
		else
		{
			JSONNode n = JSON.Parse(w.downloadHandler.text);
			if (n["errorcode"].AsInt == 0)
			{
				onLogin(false, null, n["message"]);
			}
			else
			{
				_updateStringToUserData(w.downloadHandler.text, n);

				isLogined = true;
				onLogin(true, n["data"]);
				updateUIUsername();
			}
		}
		w.Dispose();
	}
    
    /// <summary>
	/// Coroutine to send data to restore from server.
	/// </summary>
	IEnumerator ProcessSendRestore()
	{
		WWWForm form = new WWWForm();
		form.AddField("user_id",_user.user_id);

		string url = apiURL+"getuserdata/"+_user.user_id;
		var w = UnityWebRequest.Post(url, form);
		yield return w.SendWebRequest();
		_isSendingData = false;
		if (w.isNetworkError || w.isHttpError)
		{
			onRestoreData(false, null, w.error);
		}
		else
		{
			JSONNode n = JSON.Parse(w.downloadHandler.text);
			if (n["errorcode"].AsInt == 0)
			{
				// A background restore suppresses the failure callback; network errors are still
				// reported.
				if (!_isBackgroundSave) {
                    onRestoreData(false, null, n["message"]);
				}
			}
			else
			{
				_updateStringToUserData(w.downloadHandler.text, n);

                // Overwrites the local ruby with the server's total_ruby value.
                restoreUserData();

                if (!_isBackgroundSave) {
                    onRestoreData(true, n["data"], n["message"]);
                }
			}
		}
		w.Dispose();
	}

    void _updateStringToUserData(string jsonString, JSONNode n)
    {
        // Saving the raw text lets Awake rebuild _user through _updateUserFromJSONData on the next
        // launch.
        userInfoJSONString = jsonString;
        //extract to variable;
        _user.user_id = n["data"]["user_id"];
        _user.username = n["data"]["username"];
        _user.user_email = n["data"]["user_email"];
        _user.account_type = n["data"]["account_type"];
        _user.avatar_url = n["data"]["avatar_url"];
        _user.user_data = n["data"]["user_data"];
        _user.user_exp = n["data"]["user_exp"].AsInt;
        LIPBattle.UserData.setDataFromJsonNode(n["data"]);
        // Server experience replaces local Config.exp here; _updateUserFromJSONData does not do
        // this.
        Config.exp = _user.user_exp;
    }

    public void updateAvatarURL(string refAvatarURL) {
        // Persisting the new URL keeps it active across restarts, since getAvatarURL prefers
        // avatarURLNew.
        avatarURLNew = refAvatarURL;
        _user.avatar_url = refAvatarURL;
    }

    void _updateUserFromJSONData()
    {
        // Mirrors _updateStringToUserData from the stored string but leaves Config.exp untouched.
        JSONNode n = JSON.Parse(userInfoJSONString);
        _user.user_id = n["data"]["user_id"];
        _user.username = n["data"]["username"];
        _user.user_email = n["data"]["user_email"];
        _user.account_type = n["data"]["account_type"];
        _user.avatar_url = n["data"]["avatar_url"];
        _user.user_data = n["data"]["user_data"];
        _user.user_exp = n["data"]["user_exp"].AsInt;
        LIPBattle.UserData.setDataFromJsonNode(n["data"]);
    }

    public void restoreUserData()
    {
        // Takes total_ruby from the user_data node of the last parsed account response.
        Config.setRuby(_user.user_data["total_ruby"].AsInt);
    }

    /// <summary>
    /// Coroutine to send data to server and update.
    /// </summary>
    IEnumerator ProcessSaveData()
	{
		WWWForm form = new WWWForm();

        string updateURL = apiURL+"savedata/" + _user.user_id;
		form.AddField("total_ruby",Config.getRuby());
		form.AddField("user_exp",Config.exp);
        // The avatar URL is sent only when flagged, and the flag is cleared after any HTTP
        // success, whatever errorcode the server returns.
        if (Config.needUpdateAvatar) {
            form.AddField("avatar_url", _user.avatar_url);
        }

        var w = UnityWebRequest.Post(updateURL, form);
		yield return w.SendWebRequest();
		_isSendingData = false;
		if (w.isNetworkError || w.isHttpError)
		{
			// Network errors call onSaveData even for background saves.
			onSaveData(false, w.error);
		}
		else
		{
			Config.needUpdateAvatar = false;
			if (!_isBackgroundSave) {
				JSONNode n = JSON.Parse(w.downloadHandler.text);
				if (n["errorcode"].AsInt == 0)
				{
					onSaveData(false, n["message"]);
				}
				else
				{
					onSaveData(true, n["message"]);
				}
			}
		}
		// Reset after every save, so each caller must pass isSilence again.
		_isBackgroundSave = false;
		w.Dispose();
	}

	public void autoUpdateToServer()
	{
		if (Config.isShouldUpdate && isLogined && Config.isConnectedInternet()) {
			saveDataToServer(true);
			// Cleared right after the call, even if saveDataToServer returned early because
			// another request was in flight.
			Config.isShouldUpdate = false;
		}
	}
}
