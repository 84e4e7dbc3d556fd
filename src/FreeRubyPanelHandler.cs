using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The free ruby panel: the ruby total, the status line of the last reward, and closing.
/// </summary>
public class FreeRubyPanelHandler : MonoBehaviour {
    public static FreeRubyPanelHandler instance;

    public Text rubyTotalTxt;
    public Text statusTxt;

    void Awake () {
        instance = this;
    }

    void OnEnable () {
        updateUIRuby();
    }

    public void updateUIRuby() {
        rubyTotalTxt.text = Config.getRuby().ToString("D1");
        if (TitleCanvasHandler.instance != null) {
            TitleCanvasHandler.instance.updateUIRuby();
        }
    }

    public void updateStatusInfo(string info) {
        statusTxt.text = info;
    }

    public void ClickCloseMe() {
        GUISound.instance.playTouch();
        gameObject.SetActive(false);
    }
}
