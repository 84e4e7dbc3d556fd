/*
 * Wires the account panel to AccountManager: Start hooks the login, register, save and restore
 * callbacks and shows the login or info box by login state. The click handlers check the inputs
 * before asking AccountManager, and the callbacks put the returned message in messageTxt and
 * switch boxes on success.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

/// <summary>
/// The account panel: login, register and logout through AccountManager, whose answers it shows.
/// </summary>
public class AccountGUI : MonoBehaviour {
    public static AccountGUI instance;

    public InputField usernameInput;
    public InputField passwordInput;
    public InputField emailInput;
    public Text messageTxt;
    public GameObject loginBox;
    public GameObject infoBox;
    public Text infoUsernameTxt;
    public AvatarLoader infoAvatar;
    public GameObject restorePanel;

    void Awake () {
        instance = this;
    }

    void Start () {
        // Plain assignments, so they replace whatever handlers AccountManager held before.
        AccountManager.instance.onLogin = onLogin;
        AccountManager.instance.onRegister = onRegister;
        AccountManager.instance.onSaveData = onSaveData;
        AccountManager.instance.onRestoreData = onRestoreData;
        if (AccountManager.isLogined) {
            showAccountInfoBox();
        } else {
            _showLoginBox();
        }
    }

    public void ClickLogin() {
        GUISound.instance.playTouch();
        // Login skips the email check.
        if (_isValid(false)) {
            AccountManager.instance.login(usernameInput.text, passwordInput.text);
        }
    }

    public void ClickRegister() {
        GUISound.instance.playTouch();
        if (_isValid(true)) {
            AccountManager.instance.register(usernameInput.text, passwordInput.text, emailInput.text);
        }
    }

    public void ClickLogout() {
        GUISound.instance.playTouch();
        AccountManager.instance.logout();
        // Clears the cached profile sprite and reloads the avatar from AccountManager after
        // logout, before the login box returns.
        reloadAvatar();
        _showLoginBox();
    }

    bool _isValid(bool withEmail) {
        string email = emailInput.text;
        if (usernameInput.text.Length < 5) {
            messageTxt.text = Lang.instance.getText("username_must_5");
        } else if (passwordInput.text.Length < 5) {
            messageTxt.text = Lang.instance.getText("password_must_5");
        } else if (withEmail && (email.IndexOf('@') < 1 || email.LastIndexOf('.') < email.IndexOf('@'))) {
            messageTxt.text = Lang.instance.getText("invalid_email_address");
        } else {
            messageTxt.text = Lang.instance.getText("sending_information");
            return true;
        }
        return false;
    }

    void _showLoginBox() {
        infoBox.SetActive(false);
        loginBox.SetActive(true);
    }

    public void showAccountInfoBox() {
        loginBox.SetActive(false);
        infoBox.SetActive(true);
        infoUsernameTxt.text = AccountManager.instance.getUsername();
        infoAvatar.setAvatarURL(AccountManager.instance.getAvatarURL(), true);
    }

    public void reloadAvatar() {
        ProfileInfoUI.avatarSprite = null;
        infoAvatar.setAvatarURL(AccountManager.instance.getAvatarURL(), true);
        AccountManager.instance.updateUIUsername();
    }

    public void onLogin(bool isSuccess, JSONNode jsonData, string message = "") {
        // The server message shows whether or not the login worked.
        messageTxt.text = message;
        if (isSuccess) {
            showAccountInfoBox();
            // The player picks the server's saved data or this device's.
            restorePanel.SetActive(true);
        }
    }

    public void onRegister(bool isSuccess, JSONNode jsonData, string message = "") {
        messageTxt.text = message;
        if (isSuccess) {
            showAccountInfoBox();
        }
    }

    public void onSaveData(bool isSuccess = true, string message = "") {
        messageTxt.text = message;
    }

    public void onRestoreData(bool isSuccess, JSONNode jsonData, string message = "") {
        messageTxt.text = message;
        // Refreshes the title's ruby display only when a Title handler exists.
        if (isSuccess && TitleCanvasHandler.instance != null) {
            TitleCanvasHandler.instance.updateUIRuby();
        }
    }
}
