/*
 * startRecord clears the record and starts the clock, and in battle mode parses the opponent's
 * replay_data. addVal appends entries while recording, Update moves the opponent's score forward
 * as the clock passes each entry, and endRecord stops both, adds the battle's cups and, when
 * logged in, posts the record. getCups and the posted is_win both compare against the replayed
 * score reached so far.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Records a round as (seconds, score, ruby) values and, in battle mode, replays the opponent's
/// recorded round on the same clock. The replay data is "seconds,score,ruby|seconds,score,ruby...".
/// </summary>
public class GameRecorder : MonoBehaviour {
    public static GameRecorder instance;

    private List<int[]> _record = new List<int[]>();
    private List<int[]> _replay = new List<int[]>();
    private float _startTime;
    private bool _isRecording = false;
    private bool _isReplaying = false;
    private int _lastDollar = 0;

    void Awake () {
        instance = this;
    }

    public void startRecord() {
        _record.Clear();
        _startTime = Time.time;
        _isRecording = true;
        if (Config.isBattleMode()) {
            _replay = _string2Record(AccountManager.instance.getOpponentInfo().replay_data);
            // The opponent's score starts at 0 until the first replay entry is reached.
            _lastDollar = 0;
            _isReplaying = true;
        }
    }

    public void addVal(int score, int ruby) {
        if (_isRecording) {
            // Seconds are truncated, e.g. 12.7 s after the start is stored as 12.
            _record.Add(new int[] { (int)(Time.time - _startTime), score, ruby });
        }
    }

    void Update () {
        // The opponent's score follows the recording as the battle clock reaches each value.
        while (_isReplaying && _replay.Count > 0 && _replay[0][0] <= Time.time - _startTime) {
            _lastDollar = _replay[0][1];
            _replay.RemoveAt(0);
        }
    }

    public int getLastDollar() {
        return _lastDollar;
    }

    public void stopReplay() {
        _isReplaying = false;
    }

    /// <summary>
    /// A win (my score at least the opponent's) gives 3 cups, a loss takes 1.
    /// </summary>
    public int getCups() {
        // A tie counts as a win: 50 against 50 gives 3.
        return GameManager.instance.getScore() >= _lastDollar ? 3 : -1;
    }

    public void endRecord() {
        _isRecording = false;
        _isReplaying = false;
        if (Config.isBattleMode()) {
            Config.addWeeklyCups(getCups());
        }
        if (AccountManager.isLogined) {
            StartCoroutine(_sendRecord());
        }
    }

    IEnumerator _sendRecord() {
        WWWForm form = new WWWForm();
        form.AddField("chall_index", Config.getCurrentLevel());
        form.AddField("replay_data", _record2String(_record));
        if (Config.isBattleMode()) {
            form.AddField("record_id", AccountManager.instance.getOpponentInfo().record_id);
            // is_win uses the same comparison as the cups endRecord added.
            form.AddField("is_win", getCups() > 0 ? 1 : 0);
        }
        string url = AccountManager.instance.apiURL + "saverecord/" + AccountManager.instance.getUserID();
        var w = UnityWebRequest.Post(url, form);
        yield return w.SendWebRequest();
        w.Dispose();
    }

    /// <summary>
    /// E.g. entries (0,10,0) and (3,25,1) give 0,10,0|3,25,1; an empty record gives an empty
    /// string.
    /// </summary>
    private string _record2String(List<int[]> record) {
        List<string> items = new List<string>();
        foreach (int[] val in record) {
            items.Add(val[0] + "," + val[1] + "," + val[2]);
        }
        return string.Join("|", items);
    }

    /// <summary>
    /// Pieces without exactly three parts are skipped, so an empty string yields an empty list; a
    /// part that is not a number makes int.Parse throw.
    /// </summary>
    private List<int[]> _string2Record(string data) {
        List<int[]> record = new List<int[]>();
        foreach (string item in data.Split('|')) {
            string[] val = item.Split(',');
            if (val.Length == 3) {
                record.Add(new int[] { int.Parse(val[0]), int.Parse(val[1]), int.Parse(val[2]) });
            }
        }
        return record;
    }
}
