/*
 * Shows an avatar on an Image from one of three sources chosen by the URL string: a built-in
 * sprite under Resources/avatar, a sprite cached on ProfileInfoUI for the player's own avatar, or
 * a texture downloaded over HTTP. For the owner, a finished download is also stored in that shared
 * cache.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SocialPlatforms;

public class AvatarLoader : MonoBehaviour 
{
	public Image avatarImg;

	string _avatarURL = "0";
    bool _isGameOwner = false;

	// Use this for initialization
	void Start () {
		
	}

	public void setAvatarURL(string url, bool gameOwner=false)
	{
        _isGameOwner = gameOwner;
		_avatarURL = url;
		string resPath = "";
		// "0", empty or null loads the default; one or two characters name a built-in sprite, so
		// "7" loads avatar/7; longer strings are treated as URLs.
		if (_avatarURL == "0" || _avatarURL == "" || _avatarURL == null) {
			resPath = "avatar/"+"0";//default
			avatarImg.sprite= Resources.Load(resPath, typeof(Sprite)) as Sprite;
		}else if(_avatarURL.Length <= 2){
			resPath = "avatar/"+_avatarURL;
			avatarImg.sprite= Resources.Load(resPath, typeof(Sprite)) as Sprite;
		}else{
            if (gameOwner && ProfileInfoUI.avatarSprite != null) {
                avatarImg.sprite = ProfileInfoUI.avatarSprite;
                return;
            }
			// Offline, the Image keeps whatever sprite it already had.
			if (Config.isConnectedInternet()) {
				StartCoroutine(_loadImage(_avatarURL));
			}
		}
	}

	IEnumerator _loadImage (string loadedURL) {
        Texture2D loadedTexture = new Texture2D(0, 0);
        var www = UnityWebRequestTexture.GetTexture(loadedURL);
        yield return www.SendWebRequest();

        if (!www.isNetworkError && !www.isHttpError)
        {
            loadedTexture = ((DownloadHandlerTexture)www.downloadHandler).texture;
            Sprite tSprite =
                Sprite.Create(loadedTexture, new Rect(0.0f, 0.0f, loadedTexture.width, loadedTexture.height), new Vector2(0.5f, 0.5f));
            avatarImg.sprite = tSprite;
            // Only the owner's download fills the shared cache, so other players' avatars never
            // replace it.
            if (_isGameOwner) {
                ProfileInfoUI.avatarSprite = tSprite;
            }
        }
        www.Dispose();
	}
}
