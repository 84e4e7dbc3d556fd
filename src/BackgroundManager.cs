/*
 * Sets this object's sprite to the Resources sprite bg/bgN, where N is the game mode.
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour {

    public int maxBackgroundNum = 5;
    private SpriteRenderer _sbg;

	// Use this for initialization
	void Start () {
        _sbg = this.GetComponent<SpriteRenderer>();

        int randNum = Config.getGameMode();
        // Modes above 2 pick 0 or 1, because the integer Range excludes its upper bound.
        if(randNum > 2){
            randNum = Random.Range(0,2);
        }

        Sprite background = (Resources.Load ("bg/bg" + randNum, typeof(Sprite)) as Sprite);

        _sbg.sprite = background;
	}
}
