/*
 * Keeps one shared sound player that gates every clip on two switches: effects go through
 * startSound and are checked against isSound, while background tracks go through startSoundBg and
 * are checked against isMusic. Awake loads both switches from PlayerPrefs, and the turnOn/turnOff
 * methods write them back as "on" or "off" so the choice survives restarts. Stopping ignores the
 * switches, so turning music off halts tracks that are already playing.
 */
using UnityEngine;

public class GUISound:MonoBehaviour{
	public static GUISound instance = null;
	
	private bool isSound = true;
	private bool isMusic = true;
	
	public AudioSource bgIntroFirst;
	public AudioSource catchedDiamond;
	public AudioSource catchedGold;
	public AudioSource catchedRock;
	public AudioSource scoreAdd;
	public AudioSource scoreAddAfter;
	public AudioSource touch;
	public AudioSource bgMusic;
	public AudioSource timeTick;
	public AudioSource bgBattle;
	
	void Awake()
	{
		// The first instance becomes the shared one. A later copy destroys its object, but Unity
		// does that at the end of the frame, so initSound below still runs on the copy.
		if(instance == null)
			instance = this;
		
		else if(instance != this)
			Destroy(gameObject);
		
		initSound();
	}
	
	public bool getIsSoundOn() {
		return isSound;
	}
	
	public bool getIsMusicOn() {
		return isMusic;
	}
	
	public void turnOffSound(){
		isSound = false;
		PlayerPrefs.SetString("sound_on", "off");
	}
	
	public void turnOffMusic(){
		isMusic = false;
		PlayerPrefs.SetString("music_on", "off");
		stopBgMusic();
		// Battle music is stopped here as well. turnOnMusic only restarts bgMusic, so battle music
		// plays again only when playBattleMusic is called.
		stopSound(bgBattle);
	}
	
	public void turnOnSound(){
		isSound = true;
		PlayerPrefs.SetString("sound_on", "on");
	}
	
	public void turnOnMusic(){
		isMusic = true;
		PlayerPrefs.SetString("music_on", "on");
		playBgMusic();
	}
	
	public void playBgMusic() {
		startSoundBg(bgMusic);
	}
	
	public void stopBgMusic() {
		stopSound(bgMusic);
	}
	
	public void initSound () {
		//sound
		string sound_key = PlayerPrefs.GetString("sound_on", "empty");
		// A missing key reads as "empty" and counts as on, so sound starts enabled on first
		// launch. Any stored value other than "on" turns it off.
		if(sound_key == "empty" || sound_key == "on") {
			isSound = true;
		}
		else {
			isSound = false;
		}
		
		//music
		string music_key = PlayerPrefs.GetString("music_on", "empty");
		if(music_key == "empty" || music_key == "on") {
			isMusic = true;
		}
		else {
			isMusic = false;
		}
	}
	
	public void playTimeTick() {
		startSound(timeTick);
	}
	
	private void startSoundBg(AudioSource au)
	{
		if(isMusic)
			au.Play();
	}
	
	
	private void startSound(AudioSource au)
	{
		if(isSound)
			au.Play();
	}
	
	private void stopSound(AudioSource au)
	{
		if(au.isPlaying)
			au.Stop();
	}
	
	public void playBgIntroFirst()
	{
		startSound(bgIntroFirst);
	}

	public void playCatchedDiamond()
	{
		startSound(catchedDiamond);
	}
	
	public void playCatchedGold()
	{
		startSound(catchedGold);
	}
	
	public void playCatchedRock()
	{
		startSound(catchedRock);
	}
	
	public void playScoreAdd()
	{
		startSound(scoreAdd);
	}
	
	public void playScoreAddAfter()
	{
		startSound(scoreAddAfter);
	}
	
	public void playTouch()
	{
		startSound(touch);
	}
	
	public void playBattleMusic()
	{
		startSoundBg(bgBattle);
	}
}
