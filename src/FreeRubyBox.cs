/*
 * Grants a one-time reward of 10 rubies for a share, like or rating action. ClickAction opens the
 * link chosen by saveKey, stores 1 under saveKey in PlayerPrefs, disables the button and refreshes
 * the free ruby panel. On later loads, Start disables the button again once that flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeRubyBox : MonoBehaviour {
    public string saveKey;
    public Button btnClick;

    void Start() {
        // Check is clicked or not
        if (PlayerPrefs.GetInt(saveKey, 0) == 1) {
            btnClick.interactable = false;
        }
    }

    void _setFinishAction() {
        PlayerPrefs.SetInt(saveKey, 1);
    }

    public void ClickAction() {
        // Tinh bien can luu
        switch (saveKey) {
            case "free_facebook_share":
                // url of fb share
                Application.OpenURL(Config.facebookShareURL);
                break;

            case "free_facebook_like":
                // url of facebook like
                Application.OpenURL(Config.facebookPageURL);
                break;

            case "free_gplus_share":
                Application.OpenURL(Config.googlePlusShareURL);
                break;

            // Platforms other than iOS and Android, such as the editor, open the web page instead.
            case "free_rate_game":
                // check device ios or android than open link
                if (Config.isIOS()) {
                    Application.OpenURL(Config.rateiOSURL);
                }
                else if (Config.isAndroid()) {
                    Application.OpenURL(Config.rateAndroidURL);
                }
                else {
                    Application.OpenURL(Config.rateWebURL);
                }
                break;
        }
        
        // The reward runs after the switch for every key, including keys that match no case.
        _setFinishAction();
        btnClick.interactable = false;
        Config.addRuby(10);
        // update UI_ruby
        FreeRubyPanelHandler.instance.updateUIRuby();
        FreeRubyPanelHandler.instance.updateStatusInfo("Thank you! You got 10 rubies");

        // reward sound
        if (PlaySound.instance != null) {
            PlaySound.instance.playCatchedDiamond();
        }
        else if (GUISound.instance != null) {
            GUISound.instance.playCatchedDiamond();
        }
    }
}
