/*
 * Shows a reward popup whose amount and kind come from the static rewardValue and rewardType,
 * which must be set before the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationRewardUI : MonoBehaviour {
	public Text rewardedTxt;
	public Text closeText;
	
	public static int rewardValue;
	
	public static int rewardType = 0;
	
	public GameObject[] rewardListItems;
	// Use this for initialization
	void Start () {
		closeText.text = Lang.instance.getText("close");
	}
	
	void OnEnable () { //code here will run when the object is enabled
		rewardedTxt.text = "+" + rewardValue.ToString("D1");
		
		// Only the item at index rewardType stays visible; a type outside the array hides them
		// all.
		for(int i = 0; i < rewardListItems.Length; i++) {
			if(i == rewardType) {
				rewardListItems[i].SetActive(true);
			}
			else {
				rewardListItems[i].SetActive(false);
			}
		}
	}
	
	public void ClickCloseMe() {
		if(GUISound.instance != null) {
			GUISound.instance.playTouch();
		}
		
		gameObject.SetActive(false);
	}
}
