using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The title's profile box: the player's name and avatar.
/// </summary>
public class ProfileInfoUI : MonoBehaviour {
    public static ProfileInfoUI instance;

    /// <summary>
    /// The player's avatar once loaded from its URL, so the player's other avatar boxes reuse it.
    /// </summary>
    public static Sprite avatarSprite;

    public Text usernameTxt;
    public AvatarLoader avatar;

    void Awake () {
        instance = this;
    }

    void Start () {
        updateUI();
    }

    public void updateUI() {
        usernameTxt.text = AccountManager.instance.getUsername();
        avatar.setAvatarURL(AccountManager.instance.getAvatarURL(), true);
    }
}
