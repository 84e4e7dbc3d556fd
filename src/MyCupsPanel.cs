/*
 * Fills six texts with Config.getWeeklyCupsAward for the arguments 1, 2, 5, 15, 25 and 80, in that
 * order; closing plays a touch sound and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCupsPanel : MonoBehaviour {

    public Text[] cupsTxts;
    

	// Use this for initialization
	void Start () {
        // cupsTxts needs at least six entries, in this order.
        cupsTxts[0].text = Config.getWeeklyCupsAward(1).ToString("D1");
        cupsTxts[1].text = Config.getWeeklyCupsAward(2).ToString("D1");
        cupsTxts[2].text = Config.getWeeklyCupsAward(5).ToString("D1");
        cupsTxts[3].text = Config.getWeeklyCupsAward(15).ToString("D1");
        cupsTxts[4].text = Config.getWeeklyCupsAward(25).ToString("D1");
        cupsTxts[5].text = Config.getWeeklyCupsAward(80).ToString("D1");
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void ClickCloseMe(){
        GUISound.instance.playTouch();
        gameObject.SetActive(false);
    }
}
