using UnityEngine;

/// <summary>
/// Character selection: the chosen patient is kept on the GameManager and the treatment screen is
/// pushed.
/// </summary>
public class SelectionPanel : BasePanel
{
	public void OnCharacterSelected(int index)
	{
		SoundManager.Instance.PlayCharacterSelectionSound();
		
		GameManager.Instance.characterSelectionIndex = index;
		
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PlayScreen);
	}
}
