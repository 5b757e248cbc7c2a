/*
 * Runs the main menu. Start sets the sound icon from the current listener volume and starts a
 * blink loop. The play button runs the exit tweens and pushes the selection scene 1.7 seconds
 * later. The blink loop is a chain of Invoke calls: it shows eyeBlinks for 0.2 seconds three
 * times, with gaps of 3 and 0.7 seconds, then waits 3 seconds and starts again.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel
{
	public GameObject soundOn;
	
	public GameObject soundOff;
	
	public TweenPosition charatcerPos;
	
	public TweenRotation logo;
	
	public TweenScale[] buttons;
	
	public BoxCollider playButton;
	
	public TweenScale[] soundButton;
	
	public GameObject eyeBlinks;
	
	/// <summary>
	/// Mirrors AudioListener.volume. Start sets it from the volume so that the toggle flips the
	/// right way.
	/// </summary>
	private bool isSoundOn = true;
	
	void Start()
	{
		AdvertisementManager.Instance.HideBannerAd();
		
		GoogleAnalytics.LogScreenView("MainMenu Screen");
			
		// The sound icon follows the global AudioListener volume, which outlives this panel.
		if(AudioListener.volume == 0)
		{
			soundOff.SetActive(true);
			
			soundOn.SetActive(false);
			
			isSoundOn = false;
		}
		else
		{
			soundOff.SetActive(false);
			
			soundOn.SetActive(true);
			
			isSoundOn = true;
		}
		this.Invoke("OnEyeBlinks",2f);
	}
	
	
	void Update()
	{
	}
	
	
	public void OnPlayButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		
		// The play button needs at least two TweenScale components, taken in the order they sit on
		// the object. The first is stopped here and the second is reversed below.
		playButton.gameObject.GetComponents<TweenScale>()[0].enabled =false;
		
		logo.PlayReverse();
		
		// The character tween is rewritten to run from x -160 to x -200 and restarted from its
		// beginning, so the character slides 40 units left.
		charatcerPos.to.x = -200;
		
		charatcerPos.from.x = -160;
		
		charatcerPos.ResetToBeginning();
		
		charatcerPos.PlayForward();
		
		// With the collider off, a second tap cannot start the sequence again during the
		// 1.7-second delay.
		playButton.enabled= false;
		
		playButton.gameObject.GetComponents<TweenScale>()[1].PlayReverse();
		
		soundButton[0].PlayForward();
	
		soundButton[1].PlayForward();
		
		this.Invoke("OnSelectionScreen",1.7f);
	}
	
	void OnSelectionScreen()
	{
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
	}
	
	public void OnPrivacyPolicyButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
	}
	
	public void OnSoundButtonClickecd()
	{
		if(isSoundOn == true)
		{
			// The volume is set before the click sound plays, so when muting, the zero volume
			// silences the click as well.
			AudioListener.volume = 0f;
			SoundManager.Instance.PlayButtonClickSound();
			soundOff.SetActive(true);
			soundOn.SetActive(false);
			isSoundOn =false;
		}
		else
		{
			AudioListener.volume = 1f;
			SoundManager.Instance.PlayButtonClickSound();
			soundOn.SetActive(true);
			soundOff.SetActive(false);
			isSoundOn =true;
			
		}
	}
	
	
	public void OnMoreGamesButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		
		GameManager.Instance.ShowMoreApps();
	}
	
	public void OnFeedBackClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUs);
	}
	
	void OnEyeBlinks()
	{
		eyeBlinks.SetActive(true);
		
		this.Invoke("OnEyesClosed",0.2f);
	}
	
	void OnEyesClosed()
	{
		eyeBlinks.SetActive(false);
		
		this.Invoke("OnEyeBlinks2",3f);
	}
	
	void OnEyeBlinks2()
	{
		eyeBlinks.SetActive(true);
		
		this.Invoke("OnEyesClosed2",0.2f);
	}
	
	void OnEyesClosed2()
	{
		eyeBlinks.SetActive(false);
		
		this.Invoke("OnEyeBlinks3",0.7f);
	}
	
	void OnEyeBlinks3()
	{
		eyeBlinks.SetActive(true);
		
		this.Invoke("OnEyesClosed3",0.2f);
	}
	
	void OnEyesClosed3()
	{
		eyeBlinks.SetActive(false);
		
		this.Invoke("OnEyeBlinks",3f);
	}
}
