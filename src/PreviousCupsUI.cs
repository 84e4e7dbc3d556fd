/*
 * When the panel starts, fills the rows for the previous weekly ranks from the cached weekly cups
 * JSON in AccountManager, passing each row's own rank.
 */
using UnityEngine;

public class PreviousCupsUI : MonoBehaviour {

    public RankRecordUI[] rankRecords;

    // Use this for initialization
    void Start () {
        if( AccountManager.lastWeeklyCupsInfo != ""){
            var weekly_cups_raw = SimpleJSON.JSON.Parse(AccountManager.lastWeeklyCupsInfo);
            if(weekly_cups_raw["data"]["weekly_ranks"] != null){
                var ranks = weekly_cups_raw["data"]["weekly_ranks"];
                // The row count is limited to the smaller of the UI slots and the ranks; unused
                // slots keep their scene state.
                int max_item = Mathf.Min( rankRecords.Length, ranks.Count );
                for(int i=0;i<max_item;i++){
                    rankRecords[i].gameObject.SetActive(true);
                    // A rank of 0 in the JSON would display as #1.
                    rankRecords[i].setInfo(ranks[i]["rank"].AsInt, ranks[i]["avatar_url"], ranks[i]["username"],ranks[i]["weekly_cups"].AsInt, ranks[i]["user_id"] );
                }
            }
        }// if
    }

    public void ClickCloseMe(){
        gameObject.SetActive(false);
        GUISound.instance.playTouch();
    }
}
