using UnityEngine;

/// <summary>
/// The language panel that holds the LangButtons.
/// </summary>
public class LanguagePanelGUI : MonoBehaviour {
    public static LanguagePanelGUI instance;

    void Awake () {
        instance = this;
    }

    public void ClickCloseMe() {
        GUISound.instance.playTouch();
        gameObject.SetActive(false);
    }
}
