using UnityEngine;

/// <summary>
/// The Main scene's sound object: GUISound's effects, music and saved switches, plus the victory and
/// game-over sounds.
/// </summary>
public class PlaySound : GUISound {
	public static new PlaySound instance = null;
	
	public AudioSource victory;
	public AudioSource gameOver;
	
	void Awake()
	{
		if(instance == null)
			instance = this;
		
		else if(instance != this)
			Destroy(gameObject);
		
		initSound();
	}
	
	public void playVictory()
	{
		if(getIsSoundOn())
			victory.Play();
	}
	
	public void playGameOver()
	{
		if(getIsSoundOn())
			gameOver.Play();
	}
}
