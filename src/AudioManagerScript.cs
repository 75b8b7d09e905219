/*
 * Plays the game's sound effects and background music and applies the player's mute choices to
 * them. Awake sets a static instance so other scripts can reach it. Start reads the musicstate and
 * soundstate prefs that GUIManager writes, where 1 means off and 0 means on. OnApplicationQuit
 * deletes both prefs, so the choices survive scene reloads but not a relaunch.
 */
using UnityEngine;

public class AudioManagerScript  : MonoBehaviour {
	public AudioSource backGroundMusic;
	public AudioSource[] audioSources;
	public AudioClip[] audioClips;
	public AudioSource gamesound;
	public bool soundOn = true;
	public int i;
	
	public static AudioManagerScript AudioInstence { get; private set; } 
	void Awake () {
		AudioInstence = this;
	}	
	
	void OnApplicationQuit (){
		PlayerPrefs.DeleteKey("musicstate");
		PlayerPrefs.DeleteKey("soundstate");
	}

	// Use this for initialization
	void Start () {
		
		if(PlayerPrefs.HasKey("musicstate"))
		{
			int n = PlayerPrefs.GetInt("musicstate");
			// A stored 0 hides the off button and leaves the music's mute state as it already is.
			if(n == 0)
			{
				GUIManager.GuiInstance.musicoffbutton.SetActive(false);
			}
			else
			{
				backGroundMusic.mute = true;
				
				GUIManager.GuiInstance.musicoffbutton.SetActive(true);
			}
		}
		else
		{
			backGroundMusic.mute = false;
		}

		
		
		if(PlayerPrefs.HasKey("soundstate"))
		{
			int n = PlayerPrefs.GetInt("soundstate");
			if(n == 0)
			{
				GUIManager.GuiInstance.soundoffbutton.SetActive(false);
				
				
				ResumeSound();
			}
			else
			{
				pauseSound();
				
				GUIManager.GuiInstance.soundoffbutton.SetActive(true);
			}
		}
		else
		{
			soundOn = true;
			ResumeSound();
		}
		
	}
	
	public void gamesoundplayer()
	{
		gamesound.Play();
	}
	// Update is called once per frame
	void Update () {

		
		if(GUIManager.GuiInstance.gamePanel.activeSelf)
		{
			// Source 2 is silenced while source 0 plays and set to 0.3 otherwise; source 3 follows
			// source 1 the same way.
			if(audioSources[0].isPlaying)
			{
				audioSources[2].volume =0;
			}
			else
			{
				audioSources[2].volume= 0.3f;
			}

			if(audioSources[1].isPlaying)
			{
				audioSources[3].volume =0;
			}
			else
			{
				audioSources[3].volume= 0.3f;
			}
		}
		else
		{	
			audioSources[2].volume = 0;
			audioSources[3].volume = 0;
		}
	}
	
	public void jumpSound(int num)
	{
		if(audioSources[num].enabled == true)
		{
			// The clip restarts only if the source is idle or holds another clip, so repeated
			// calls during one playback do not restart it.
			if(!audioSources[num].isPlaying || audioSources[num].clip != audioClips[0])
			{
				audioSources[num].clip = audioClips[0];
				audioSources[num].Play();
			}
		}
	}
	
	public void RunSound(int num)
	{
	
	}
	public void horseWhinny(int num)
	{
		if(audioSources[num].enabled == true)
		{
			if(!audioSources[num].isPlaying || audioSources[num].clip != audioClips[2])
			{
				audioSources[num].clip = audioClips[2];
				audioSources[num].Play();
				audioSources[num].volume = 0.3f;
			}
		}
	}
	
	public void horseDie(int num)
	{
		if(audioSources[num].enabled == true)
		{
			if(!audioSources[num].isPlaying || audioSources[num].clip != audioClips[3])
			{
				audioSources[num].clip = audioClips[3];
				audioSources[num].Play();
			}
		}
	}

	public void Collectable(int num)
	{
		if(audioSources[num].enabled == true)
		{
			if(!audioSources[num].isPlaying || audioSources[num].clip != audioClips[4])
			{
				audioSources[num].clip = audioClips[4];
				audioSources[num].Play();
			}
		}
	}
	public void pauseSound(){
		soundOn = false;
		// The loop counter is the public field i, so after the call it equals audioSources.Length.
		for(i=0;i<audioSources.Length;i++)
		{
			audioSources[i].mute = true;
		}
	}
	
	public void ResumeSound(){
		soundOn = true;
		for(i=0;i<audioSources.Length;i++)
		{
			audioSources[i].mute = false;
		}
	}
}
