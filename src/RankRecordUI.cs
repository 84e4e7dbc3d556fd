/*
 * Renders one leaderboard row. setInfo stores the avatar URL and user id, fills the rank, name and
 * cups, then activates the row, and Start hands the stored URL to the avatar loader.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankRecordUI : MonoBehaviour {

    public Text rankTxt;
    public AvatarLoader avatar;
    public Text usernameTxt;
    public Text cupsTxt;
    public Color topColor;

    /// <summary>
    /// Start passes this "0" if setInfo has not run by then.
    /// </summary>
    private string _my_avatar_url = "0";
    private string _my_user_id;

	// Use this for initialization
	void Start () {
        avatar.setAvatarURL(_my_avatar_url,false);
    }

    void OnEnable(){
       
    }

    public void setInfo(int _rank, string _avatar_url, string _username, int _cups, string _user_id){
        _my_user_id = _user_id;
        _my_avatar_url = _avatar_url;
        // Rank 0 displays as #1; other ranks are printed as bare numbers.
        if(_rank == 0){
            rankTxt.text = "#1";
        }else{
            rankTxt.text = _rank.ToString("D1");
        }

        // The local player's row gets a green (You) tag through rich text.
        if(_my_user_id == LIPBattle.UserData.user_id){
            usernameTxt.text = _username +" <color=#4BFF04FF>(You)</color>";
        }else{
            usernameTxt.text = _username;
        }
        cupsTxt.text = _cups.ToString("D1");
        gameObject.SetActive(true);
        // Ranks 0 through 3 get topColor.
        if(_rank < 4){
            usernameTxt.color = topColor;
        }
    }
}
