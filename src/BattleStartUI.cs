/*
 * Shows both players before a battle and counts down once per second from 3. At zero it starts the
 * battle through GameManager and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;
using LIPBattle;

public class BattleStartUI : MonoBehaviour {
    public AvatarLoader[] avatarImgs;
    public Text[] usernameTxts;
    public Text countdownTxt;

    private OpponentInfo _opponent;
    private int _count = 3;

	// Use this for initialization
	void Start () {
        _opponent = AccountManager.instance.getOpponentInfo();

        usernameTxts[0].text = AccountManager.instance.getUsername();
        usernameTxts[1].text = _opponent.username;

        avatarImgs[0].setAvatarURL(AccountManager.instance.getAvatarURL(), true);
        avatarImgs[1].setAvatarURL(_opponent.avatar_url, false);

        InvokeRepeating("_countDown",1,1);
    }

    void Update () {
	}

    /// <summary>
    /// The decrement comes first, so the text reads 2, 1 and then 0 after one, two and three
    /// seconds.
    /// </summary>
    void _countDown(){
        _count--;
        countdownTxt.text = _count.ToString("D1");

        PlaySound.instance.playTimeTick();
        PlaySound.instance.playTouch();

        if(_count <= 0){
            CancelInvoke("_countDown");
            GameManager.instance.initBattle();
            gameObject.SetActive(false);
        }
    }
}
