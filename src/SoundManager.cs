/*
 * Holds the game's clips and plays them through two sources. The required AudioSource on this
 * object carries the background music and the one-shot effects, and inGameLoopAudioSource plays
 * one treatment sound at a time. The object survives scene loads. Start applies isSound as the
 * mute state and picks the menu or game music according to isMultipleSounds. Each Play method
 * skips its clip if none is assigned.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : Singleton<SoundManager> {
		
	public AudioSource inGameLoopAudioSource;
	
	public bool isMultipleSounds;
	
	public AudioClip buttonClickSound;
	
	public AudioClip characterSelectionSound;
	
	public AudioClip tapButtonSound;
	
	public AudioClip cameraSound;
	
	public AudioClip finalSound;
	
	public AudioClip syrupLickSound;
	
	public AudioClip sniffingSound;
	
	public AudioClip popSound;
	
	public AudioClip tempUpSound;
	
	public AudioClip nurseSound1;
	
	public AudioClip nurseSound2;
	

	public AudioClip heartBeatSound;
	
	public AudioClip ecgSound;
		
	public AudioClip towelSound;
	
	public AudioClip steamerSound;
		
	public AudioClip xraySound;
	
	public AudioClip menuBGSound;
	
	public AudioClip gameBGSound;
	
	public AudioClip endGameBGSound;
	
	public bool isSound = true;
	
	void Awake()
	{
		// Kept across scene loads so the music and the mute state carry over between scenes.
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Use this for initialization
	void Start () 
	{
		
			if(isSound == false)
			{
				this.GetComponent<AudioSource>().mute = true;
			}
			
			else
			{
				
				this.GetComponent<AudioSource>().mute = false;
				
			}
		
			// The background methods only assign a clip. Playback starts in the check below, and
			// only if the source is not already playing.
			if(isMultipleSounds == true)
			{
				PlayMenuBackgroundSound();
			}
			else
			{
				PlayBackgroundSound();
			}
			if(!this.GetComponent<AudioSource>().isPlaying)
			{
				this.GetComponent<AudioSource>().Play();
			}
		
	}
	
	public void PlayHeartBeatSound()
	{
				
		// Each treatment method stops the current sound first, so inGameLoopAudioSource plays one
		// at a time. If the new clip is unassigned, that source stays silent instead of replaying
		// the old clip.
		StopInGameLoop();
			
		if(heartBeatSound)
		{
			inGameLoopAudioSource.clip = heartBeatSound;
			inGameLoopAudioSource.Play();
		}
	}
	
	public void PlayECGSound()
	{
		StopInGameLoop();
		
		if(ecgSound)
		{
			inGameLoopAudioSource.clip = ecgSound;
			inGameLoopAudioSource.Play();
		}
	}
	
		public void PlayTowelSound()
	{
		StopInGameLoop();
		
		if(towelSound)
		{
			inGameLoopAudioSource.clip = towelSound;
			inGameLoopAudioSource.Play();
		}
	}
	
		public void PlaySteamerSound()
	{
		StopInGameLoop();
		
		if(steamerSound)
		{
			inGameLoopAudioSource.clip = steamerSound;
			inGameLoopAudioSource.Play();
		}
	}
	
		public void PlayXraySound()
	{
		StopInGameLoop();
		
		if(xraySound)
		{
			inGameLoopAudioSource.clip = xraySound;
			inGameLoopAudioSource.Play();
		}
	}
	
	/// <summary>
	/// Also ends whatever a treatment method started, as when the steamer sound stops once the
	/// sweat has filled.
	/// </summary>
	public void StopInGameLoop()
	{
		inGameLoopAudioSource.Stop();
	}
		
	
	
	/// <summary>
	/// Assigns the clip without calling Play. Start plays it, but after that the caller must start
	/// playback.
	/// </summary>
	public void PlayBackgroundSound()
	{
			if(gameBGSound)		
			{	
				this.GetComponent<AudioSource>().clip = gameBGSound;
			}
	}
	
	public void PlayEndGameSound()
	{
			if(endGameBGSound)		
			{	
				this.GetComponent<AudioSource>().clip = endGameBGSound;
			}
	}
	
	public void PlayMenuBackgroundSound()
	{
		
		if(menuBGSound)		
		{		
			this.GetComponent<AudioSource>().clip = menuBGSound;
		}
	}
	
	
	 public void PlayButtonClickSound()
	{
		// PlayOneShot layers the effect over the music on the same source without replacing its
		// clip.
		if(buttonClickSound)		
		{		
			this.GetComponent<AudioSource>().PlayOneShot(buttonClickSound);
		}
	}
	
		public void PlayCharacterSelectionSound()
	{
		if(characterSelectionSound)
		{		
			this.GetComponent<AudioSource>().PlayOneShot(characterSelectionSound);
		}
	}
	
		public void PlayTapButtonSound()
	{
		if(tapButtonSound)		
		{		
			this.GetComponent<AudioSource>().PlayOneShot(tapButtonSound);
		}
	}
	
		public void PlayCameraSound()
	{
		if(cameraSound)		
		{		
			this.GetComponent<AudioSource>().PlayOneShot(cameraSound);
		}
	}
	
		public void PlayFinalSound()
	{
		if(finalSound)		
		{		
			this.GetComponent<AudioSource>().PlayOneShot(finalSound);
		}
	}
	
		public void PlaySyrupSound()
	{
		if(syrupLickSound)	
		{
			this.GetComponent<AudioSource>().PlayOneShot(syrupLickSound);
		}
	}
	
		public void PlaySniffSound()
	{		
		if(sniffingSound)
		{	
			this.GetComponent<AudioSource>().PlayOneShot(sniffingSound);
		}	
	}
	
		public void PlayPopSound()
	{
		if(popSound)
		{	
			this.GetComponent<AudioSource>().PlayOneShot(popSound);
		}
	}
	
		public void PlayTempUpSound()
	{
		if(tempUpSound)
		{
			this.GetComponent<AudioSource>().PlayOneShot(tempUpSound);
		}
	}
	
	
			public void PlayNurseSound1()
	{
		if(nurseSound1)
		{
			this.GetComponent<AudioSource>().PlayOneShot(nurseSound1);
		}
	}
	
			public void PlayNurseSound2()
	{
		if(nurseSound2)
		{
			this.GetComponent<AudioSource>().PlayOneShot(nurseSound2);
		}
	}
	
	/// <summary>
	/// Mutes only this object's source, which carries the music and effects; inGameLoopAudioSource
	/// is a separate field and is not touched here.
	/// </summary>
	public void PlayMuteSound()
	{
		
	    isSound =false;
		this.GetComponent<AudioSource>().mute = true;
		
	}
	
	public void PlayUnMuteSound()
	{
		
		isSound =true;
		this.GetComponent<AudioSource>().mute = false;
			
	}
}
