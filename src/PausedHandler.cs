/*
 * Shows the sound and music on/off state held by the PlaySound singleton in two toggles and passes
 * toggle changes back to it. It also opens a sharing link and a rating link chosen by platform.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausedHandler : MonoBehaviour
{
    public Toggle tgSound;
    public Toggle tgMusic;

    void Start()
    {
        // The toggles start out showing the singleton's current sound and music state.
        tgSound.isOn = PlaySound.instance.getIsSoundOn();
        tgMusic.isOn = PlaySound.instance.getIsMusicOn();
    }

    public void ClickToggleSound(Toggle g)
    {
        // Acts on the toggle passed in, not tgSound.
        if (g.isOn)
        {
            PlaySound.instance.turnOnSound();
        }else
        {
            PlaySound.instance.turnOffSound();
        }
    }

    public void ClickToggleMusic(Toggle g)
    {
        if (g.isOn)
        {
            PlaySound.instance.turnOnMusic();
        }
        else
        {
            PlaySound.instance.turnOffMusic();
        }
    }

    public void ClickShareFacebook()
    {
        Application.OpenURL(Config.facebookShareURL);
    }

    public void ClickRateUs()
    {
        // iOS and Android each get their own rating link, and any other platform opens the web
        // one.
        if (Config.isIOS()) { Application.OpenURL(Config.rateiOSURL); }
        else if (Config.isAndroid()) { Application.OpenURL(Config.rateAndroidURL); }
        else { Application.OpenURL(Config.rateWebURL); }
    }
}
