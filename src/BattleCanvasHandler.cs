using UnityEngine;
using SimpleJSON;

/// <summary>
/// The Battle scene's controller: asks for the weekly battle result, starts a new week's cups, and
/// shows the recent battles and the weekly ranking (which posts the week's cups) once a result is there.
/// </summary>
public class BattleCanvasHandler : MonoBehaviour {
    public GameObject battleListObject;
    public GameObject weeklyCupsObject;

    void Start () {
        AccountManager.instance.onGetBattleResult = onBattleResult;
        AccountManager.instance.sendBattleWeeklyCupsResultRequest();
    }

    public void onBattleResult(bool needUpdate, string json) {
        if (needUpdate) {
            JSONNode data = JSON.Parse(json)["data"];
            string weekId = data["weekly_cups_id"];
            // A new week: last week's rank gives its award, and the cups start again from 0.
            if (weekId != AccountManager.currentWeeklyCupsId) {
                AccountManager.currentWeeklyCupsId = weekId;
                int rank = data["last_week_rank"].AsInt;
                if (rank > 0) {
                    Config.addWeeklyCupsAward(rank);
                }
                Config.weeklyCups = 0;
            }
        }
        battleListObject.SetActive(true);
        weeklyCupsObject.SetActive(true);
    }

    public void ClickBack() {
        GUISound.instance.playTouch();
        Config.loadScene("Title");
    }
}
