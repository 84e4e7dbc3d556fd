using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// My score and my rubies during a battle.
/// </summary>
public class BattleUI : MonoBehaviour {
    public static BattleUI instance;

    public Text myDollarTxt;
    public Text myRubyTxt;

    void Awake () {
        instance = this;
    }

    public void setMyDollar(int dollar) {
        myDollarTxt.text = dollar.ToString("D1");
    }

    public void setMyRuby(int ruby) {
        myRubyTxt.text = ruby.ToString("D1");
    }
}
