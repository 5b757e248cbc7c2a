/*
 * A panel with one OK button, which plays the click sound and pops the menu.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	public void OnOkButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		
		GameNavigationController.Instance.PopMenu();
	}
	
}
