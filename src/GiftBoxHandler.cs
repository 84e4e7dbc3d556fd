/*
 * Drives the rating gift popup in either the title scene or the game scene. Each click plays its
 * sound through GUISound when one exists, and otherwise through PlaySound. Rating opens the
 * platform's store page and marks the gift as rated. Then, 0.5 s later, it adds 30 rubies,
 * refreshes whichever ruby display is present, shows the thank-you view and closes itself after 3
 * s.
 */
using UnityEngine;

public class GiftBoxHandler : MonoBehaviour {
	public GameObject giftObject;
	public GameObject thankyouObject;
	
	public void ClickShowGift(){
		if(GUISound.instance != null) {
			GUISound.instance.playTouch();
		}
		else {
			PlaySound.instance.playTouch();
		}
		
		gameObject.SetActive(true);
		giftObject.SetActive(true);
		thankyouObject.SetActive(false);
	}
	public void ClickCloseGiftBox(){
		if(GUISound.instance != null) {
			GUISound.instance.playTouch();
		}
		else {
			PlaySound.instance.playTouch();
		}
		
		if (TitleCanvasHandler.instance != null) {
			TitleCanvasHandler.instance.hideGiftButton ();
		}
		
		gameObject.SetActive (false);
	}
	public void ClickRateGiftBox(){
		
		if(Config.isIOS()) {
			Application.OpenURL(Config.rateiOSURL);
		}
		else if(Config.isAndroid()) {
			Application.OpenURL(Config.rateAndroidURL);
		}
		else {
			Application.OpenURL(Config.rateWebURL);
		}
		
		
		Invoke ("_add30RubyAndCloseGiftBox", 0.5f);
		Config.setRatedGift ();
	}
	
	private void _add30RubyAndCloseGiftBox () {
		Config.addRuby (30);
		if (GameManager.instance != null) {
			GameManager.instance.updateRubyGUI ();
		} else if (TitleCanvasHandler.instance != null) {
			TitleCanvasHandler.instance.updateUIRuby ();
		}
		
		
		if(GUISound.instance != null) {
			GUISound.instance.playCatchedDiamond();
		}
		else {
			PlaySound.instance.playCatchedDiamond();
		}
		
		giftObject.SetActive (false);
		thankyouObject.SetActive (true);
		
		Invoke ("ClickCloseGiftBox", 3);
	}
}
