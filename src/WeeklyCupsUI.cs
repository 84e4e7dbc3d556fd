/*
 * Shows the current weekly cups leaderboard and caches the server response in PlayerPrefs. Start
 * fetches fresh data when the cache is over 600 units old, when it is empty, or when the player's
 * weekly cups have reached the stored top threshold; otherwise it renders the cached string.
 * onListReady runs either as the request callback or directly. It stamps the time, stores the
 * string, shows the player's rank and cups, and fills up to 20 rows.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

public class WeeklyCupsUI : MonoBehaviour {
    public RankRecordUI[] rankRecords;
    public GameObject loadingObject;
    public Text myCupsTxt;
    public Text myRankTxt;
    public GameObject noRankNotice;

    /// <summary>
    /// Threshold from the last response's me.min_top_cups; it stays 0 until one arrives.
    /// </summary>
    private int _min_top_cups {
        get{
            return PlayerPrefs.GetInt("min_top_cups", 0);
        }
        set{
            PlayerPrefs.SetInt("min_top_cups",value);
        }
    }
    private int _lastupdate {
        get{
            return PlayerPrefs.GetInt("weeklycup_last_update",0);
        }
        set{
            PlayerPrefs.SetInt("weeklycup_last_update",value);
        }
    }
    private string _dataString {
        get{
            return PlayerPrefs.GetString("weeklycup_string","");
        }
        set{
            PlayerPrefs.SetString("weeklycup_string",value);
        }
    }

    // Use this for initialization
    void Start () {
        var TIME_RANGE = 600;
        // For example, with the last update at 1000 and now at 1700, 700 is over 600, so it
        // refetches. While the threshold is 0, any non-negative cup count also refetches.
        if((Config.getCurrentTimeStamp() - _lastupdate > TIME_RANGE)||(_dataString=="")||(Config.weeklyCups >= _min_top_cups)){
            AccountManager.instance.onGetWeeklyList = onListReady;
            AccountManager.instance.sendWeeklyCupsRequest();
        }else{
            onListReady(_dataString);
        }
    }

    public void onListReady(string dataString){
        // The stamp is renewed even when cached data is rendered, so each cached display restarts
        // the 600 window.
        _lastupdate = Config.getCurrentTimeStamp();
        loadingObject.SetActive(false);
        _dataString = dataString;
        var weekly_cups_raw = SimpleJSON.JSON.Parse(dataString);
        var me = weekly_cups_raw["data"]["me"];
        // A rank of 0 means no rank this round and shows the notice.
        if(me["rank"].AsInt == 0){
            myRankTxt.text = Lang.instance.getText("no_rank_round");
            noRankNotice.SetActive(true);
        }else{
            myRankTxt.text = Lang.instance.getText("your_rank_2dot")+(string)me["rank"];
            noRankNotice.SetActive(false);
        }
        

        if(me["min_top_cups"] != null){
            _min_top_cups = me["min_top_cups"].AsInt;
        }

        myCupsTxt.text = me["weekly_cups"];
        var rows = weekly_cups_raw["data"]["rows"];
        // Fills at most 20 rows and stops at the first missing one, so rankRecords needs 20 slots
        // for a full response.
        for(int i=0;i<20;i++){
            if(rows[i] == null){
                break;
            }
            rankRecords[i].gameObject.SetActive(true);
            rankRecords[i].setInfo(rows[i]["rank"].AsInt, rows[i]["avatar_url"], rows[i]["username"],rows[i]["weekly_cups"].AsInt, rows[i]["user_id"] );
        }

       
    }

    public void ClickCloseMe(){
        gameObject.SetActive(false);
        GUISound.instance.playTouch();
    }
}
