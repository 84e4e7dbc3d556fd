/*
 * Shows one of three help panels at a time and moves to the next one on each Next click, wrapping
 * from the third back to the first.
 */
using UnityEngine;

public class HelpUI : MonoBehaviour {
	public GameObject[] helpPanels;
	
	private int _currentHelp = 0;
	// Use this for initialization
	void Start () {
		showHelp(0);
	}
	
	private void showHelp(int panelID) {
		// The loop is fixed at 3, so helpPanels needs at least three entries; any extra panels are
		// left untouched.
		for(int i = 0; i < 3; i ++) {
			if(i == panelID ) {
				helpPanels[i].SetActive(true);
			}
			else {
				helpPanels[i].SetActive(false);
			}
		}
	}
	
	public void clickNextInstruction() {
		if (_currentHelp < 2) {
			_currentHelp++;
		}
		else {
			_currentHelp = 0;
		}
		
		showHelp(_currentHelp);
		GUISound.instance.playTouch();
	}
	
	public void clickClose() {
		this.gameObject.SetActive(false);
		GUISound.instance.playTouch();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
