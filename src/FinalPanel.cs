/*
 * Shows the end screen for the character picked earlier. Start turns on the character and body
 * objects at the shared GameManager selection index, shows the game-over ad and sets the
 * first-session flag. The buttons play the click sound and then navigate or open more apps.
 * Sharing swaps the offButton objects for the onButton objects, calls the share routine, and swaps
 * them back one second later in a coroutine.
 */
using UnityEngine;

using System.Collections;

public class FinalPanel : BasePanel
{
	public GameObject[] characters;
	
	public GameObject[] bodyPanels;
	
	public GameObject[] offButton;
	
	public GameObject[] onButton;
	
	// Use this for initialization
	
	
	void Start () 
	{
		AdvertisementManager.Instance.HideBannerAd();
		
		GoogleAnalytics.LogScreenView("Final Screen");
		
		  // characters and bodyPanels are indexed in parallel by the selection index, so each
		  // array needs an entry for every selectable character.
		  characters[GameManager.Instance.characterSelectionIndex].SetActive(true);
		
		  bodyPanels[GameManager.Instance.characterSelectionIndex].SetActive(true);
		
		  ShowAd();
		
		  AdvertisementManager.Instance.firstSessionPlayed = true; 
	}
	
	
	
	void ShowAd()
	{
		AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
	}
	
	
	public void OnParticals()
	{
		EmitShineParticles.Instance.EmitTheParticles();
	}
	
	
	public void OnNextCharacterButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		
    	GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.SelectionScene);
	}
	
	
	public void OnHomeButtonClicked()
	{
		AdvertisementManager.Instance.HideBannerAd();
		
		SoundManager.Instance.PlayButtonClickSound();
		
		GameNavigationController.Instance.PopMenuToState(GameNavigationController.GameState.MainMenu);
	}
	
	
	public void OnRateUsButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUs);
	}
	
	
	public void OnMoreGamesButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		
		GameManager.Instance.ShowMoreApps();
	}
	
	 public void OnclickShare()
    {
		SoundManager.Instance.PlayButtonClickSound();
		
		foreach (GameObject t in offButton)
        {
            t.SetActive(false);
        }

        foreach (GameObject t in onButton)
        {
            t.SetActive(true);
        }

        NativeShareTest.Instance.OnShare();

        // The swap is undone after 1 second of scaled time, because WaitForSeconds follows
        // Time.timeScale.
        StartCoroutine(DeActivePanels(1f));
    }

    IEnumerator DeActivePanels(float duration)
    {
        yield return new WaitForSeconds(duration);

        foreach (GameObject t in offButton)
        {
            t.SetActive(true);
        }

        foreach (GameObject t in onButton)
        {
            t.SetActive(false);
        }
    }
	
}
