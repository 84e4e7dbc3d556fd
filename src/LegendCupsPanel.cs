/*
 * When the panel starts, fills the legends rows from the cached weekly cups JSON in
 * AccountManager; closing hides the panel.
 */
using UnityEngine;

public class LegendCupsPanel : MonoBehaviour {

    public RankRecordUI[] rankRecords;

    // Use this for initialization
    void Start () {
        if( AccountManager.lastWeeklyCupsInfo != ""){
            var weekly_cups_raw = SimpleJSON.JSON.Parse(AccountManager.lastWeeklyCupsInfo);
            if(weekly_cups_raw["data"]["legends"] != null){
                var legends = weekly_cups_raw["data"]["legends"];
                // Fills as many rows as both the UI slots and the legends allow; the remaining
                // slots keep their scene state.
                int max_item = Mathf.Min( rankRecords.Length, legends.Count );
                for(int i=0;i<max_item;i++){
                    rankRecords[i].gameObject.SetActive(true);
                    // Rank 0 is passed, which RankRecordUI displays as #1.
                    rankRecords[i].setInfo(0,legends[i]["avatar_url"], legends[i]["username"],legends[i]["weekly_cups"].AsInt, legends[i]["user_id"] );
                }
            }
        }// if
    }

    public void ClickCloseMe(){
        gameObject.SetActive(false);
        GUISound.instance.playTouch();
    }
}
