using SimpleJSON;

namespace LIPBattle
{
    /// <summary>
    /// The opponent whose recorded round a battle replays, as AccountManager fills it from the server.
    /// </summary>
    public struct OpponentInfo {
        public string record_id;
        public string replay_data;
        public string user_id;
        public string chall_index;
        public string username;
        public string avatar_url;
        public int user_exp;
    }

    /// <summary>
    /// The logged-in player's server id, used to mark the player's own rows in the rankings.
    /// </summary>
    public static class UserData {
        public static string user_id = "";

        public static void setDataFromJsonNode(JSONNode data) {
            user_id = data["user_id"];
        }
    }

    public class BattleItem {
        public string avatar_url;
        public string username;
        public bool isWin;
        public int rewardCups;
    }

    /// <summary>
    /// The recent battles of the cached weekly result (AccountManager.lastWeeklyCupsInfo), newest first.
    /// </summary>
    public static class BattleList {
        public static BattleItem getBattle(int index) {
            if (AccountManager.lastWeeklyCupsInfo == "") {
                return null;
            }
            JSONNode battle = JSON.Parse(AccountManager.lastWeeklyCupsInfo)["data"]["battles"][index];
            if (battle == null) {
                return null;
            }
            BattleItem item = new BattleItem();
            item.avatar_url = battle["avatar_url"];
            item.username = battle["username"];
            item.isWin = battle["is_win"].AsBool;
            item.rewardCups = battle["cups"].AsInt;
            return item;
        }
    }
}
