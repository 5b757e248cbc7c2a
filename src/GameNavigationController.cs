using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A stack of screens, starting with the main menu. Each screen is the scene named after its state.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController>
{
	public enum GameState
	{
		MainMenu,
		SelectionScene,
		PlayScreen,
		FinalPanel,
		RateUs,
		PrivacyPolicy
	}
	
	private Stack<GameState> states = new Stack<GameState>(new[] { GameState.MainMenu });
	
	public void PushPanel(GameState state)
	{
		states.Push(state);
		
		Application.LoadLevel(state.ToString());
	}
	
	public void PopMenu()
	{
		states.Pop();
		
		Application.LoadLevel(states.Peek().ToString());
	}
	
	public void PopMenuToState(GameState state)
	{
		while(states.Peek() != state)
		{
			states.Pop();
		}
		Application.LoadLevel(state.ToString());
	}
}
