/*
 * Puts the code Lang.instance reports into langCodeTxt on Start; callers refresh it later through
 * instance, which the latest Awake sets.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings panel's current language.
/// </summary>
public class SettingUI : MonoBehaviour {
    public static SettingUI instance;

    public Text langCodeTxt;

    void Awake () {
        instance = this;
    }

    void Start () {
        updateCurrentLangCode();
    }

    public void updateCurrentLangCode() {
        langCodeTxt.text = Lang.instance.getLangCode();
    }
}
