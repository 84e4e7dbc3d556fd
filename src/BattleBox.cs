/*
 * Fills one entry of a battle history list: in Start it fetches the battle at boxIndex from
 * LIPBattle.BattleList and shows opponent avatar, name, win or loss text and cup change in a
 * matching colour, or hides itself when no battle exists there.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleBox : MonoBehaviour 
{
	public Color winColor;
	public Color loseColor;
	public int boxIndex;

	public AvatarLoader opponentAvatar;
	public Text opponentUsernameTxt;
	public Text battleStatusTxt;
	public Text cupsTxt;

	LIPBattle.BattleItem _battleItem;

	// Use this for initialization
	void Start () {
		_battleItem = LIPBattle.BattleList.getBattle(boxIndex);
		if (_battleItem != null) {
			opponentAvatar.setAvatarURL(_battleItem.avatar_url);
			opponentUsernameTxt.text = _battleItem.username;
			if (_battleItem.isWin) {
				battleStatusTxt.color = winColor;
				cupsTxt.color = winColor;
				battleStatusTxt.text = Lang.instance.getText("you_won");
				// Wins get an explicit plus sign, so 15 shows as "+15"; losses print rewardCups
				// unchanged, so any sign comes from the data.
				cupsTxt.text = "+" + _battleItem.rewardCups.ToString("D1");
			}else{
				battleStatusTxt.color = loseColor;
				cupsTxt.color = loseColor;
				battleStatusTxt.text = Lang.instance.getText("you_lost");
				cupsTxt.text = _battleItem.rewardCups.ToString("D1");
			}
			// Boxes are staggered by 0.2 seconds per index.
			Invoke("_showEffect", 0.2f*boxIndex);
		}else{
			gameObject.SetActive(false);
		}
	}
	
	void _showEffect () {
	}

	public void ClickMe()
	{
        GUISound.instance.playTouch();
        // Shrinks the avatar to 0.2 scale over 0.1 seconds, then after a 0.1 second delay grows it
        // back to full size over 0.2 seconds.
        LeanTween.scale(opponentAvatar.gameObject, new Vector3(0.2f, 0.2f, 0.2f), 0.1f);
        LeanTween.scale(opponentAvatar.gameObject, new Vector3(1.0f, 1.0f, 1.0f), 0.2f).setDelay(0.1f);
	}
}
