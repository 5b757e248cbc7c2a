/*
 * Keeps the shared game state (selected character, step counters, pause flags) in one
 * scene-persistent GameManager. It pauses by setting Time.timeScale to 0, which also halts Invoke
 * timers.
 */
using UnityEngine;
using ChartboostSDK;

public class GameManager :  Singleton<GameManager> {

	public Player player;  
	public int characterSelectionIndex;
	public int bandageCounter;
	public int pimplesCounter;

	public bool isPaused;
	public bool isSoundPaused;

	public void PauseGame()
	{
		isPaused = true;
		Time.timeScale = 0;
	}
	
	public void UnPauseGame()
	{
		isPaused = false;
		Time.timeScale = 1;
	}
	void Awake()
	{
		// A second GameManager-tagged object destroys itself, so only the first one survives scene
		// loads.
		if(GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
		{
			Destroy(this.gameObject);
		}
		else
		{
			DontDestroyOnLoad(this.gameObject);
		}
		Instance.isSoundPaused = false;
	}

	public void OnDestroy()
	{
		if(GameObject.FindGameObjectsWithTag("GameManager").Length < 1) 
		{
			applicationIsQuitting = true;
		}
	}

	public void ShowMoreApps() {
		if (Chartboost.hasMoreApps(CBLocation.Default))
			Chartboost.showMoreApps(CBLocation.Default);
	}
}
