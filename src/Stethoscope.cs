/*
 * Runs the stethoscope step: placing it on the OnHeart collider locks it there, shows the heart on
 * the monitor and a progress bar that fills in FixedUpdate, and starts the heartbeat sound at 0.9
 * s. At 5 s the heart animation stops. At 5.7 s the tools and monitor grey out and slide away
 * through their tweens, and container2 appears. Container1 is hidden at 7.2 s.
 */
using UnityEngine;

public class Stethoscope : MonoBehaviour {


	public Texture stethoscopeOnScreen;
	public Texture stethoscopeOnTray;
	public GameObject heartOnScreen;
	public GameObject gesture;
	public TweenPosition container1;
	public GameObject container2; 
	public GameObject thermometerPos; 
	public GameObject stethoscopePos;
	public UITexture monitor;
	public GameObject progressBarpanel; 
	public UIProgressBar progressBar;
	#region PRIVATE VARIABLES
	bool isTouched;
	bool isProgressBar; 
	#endregion
	// Use this for initialization
	void Start () {
	
	}
	void FixedUpdate()
	{
		if(isProgressBar)
		{
			// Adds 0.0043 per physics step, so starting from 0 it passes 0.999 after 233 steps and
			// stops.
			progressBar.value += 0.0043f; 
			if(progressBar.value > 0.999f)
			{
				isProgressBar = false; 
			}
		}
	}
	void OnPress(bool isPressed)
	{
		if (isPressed) 
		{
			gesture.SetActive(false); 
			GetComponent<TweenScale>().enabled = false; 
		}
		else
		{
			if(!isTouched)
			{
	
			}
		}
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "OnHeart") 
		{
			isTouched = true; 
			progressBarpanel.SetActive(true); 
			GetComponent<BoxCollider>().enabled  = false; 
			GetComponent<ToolController>().enabled = false; 
			GetComponent<UIDragObject>().enabled = false; 
			TweenPosition.Begin(this.gameObject, 1f, other.gameObject.transform.position, true);
			heartOnScreen.SetActive(true);
			isProgressBar = true; 
			Invoke("OnStethoScopeFinished", 5f); 
			Invoke("OnSoundStart", 0.9f); 
		}
	}
	void OnSoundStart()
	{
		SoundManager.Instance.PlayHeartBeatSound();
	}
	void OnStethoScopeFinished()
	{
		GetComponent<ToolController>().enabled = true; 
		// Turns off the sprite animation on the heart's first child, so heartOnScreen needs at
		// least one child carrying that component.
		heartOnScreen.transform.GetChild(0).gameObject.GetComponent<UI2DSpriteAnimation>().enabled = false; 

		EmitShineParticles.Instance.EmitTheParticles(); 
		Invoke("OnHeartFinished", 0.7f); 
	}
	void OnHeartFinished()
	{
		SoundManager.Instance.StopInGameLoop();
		heartOnScreen.SetActive(false); 
		this.GetComponent<UITexture>().color = Color.gray; 
		monitor.color = Color.gray; 
		GetComponent<ToolController>().enabled = false; 

		thermometerPos.GetComponent<ToolController>().enabled = false; 
		// Indexes the second TweenPosition, so both tools need at least two such components.
		thermometerPos.GetComponents<TweenPosition>()[1].PlayForward();
		stethoscopePos.GetComponents<TweenPosition>()[1].PlayForward();
		monitor.gameObject.GetComponent<TweenPosition>().PlayForward();

		container2.SetActive(true); 
		Invoke("OnContainer1Finished", 1.5f); 
	}
	void OnContainer1Finished()
	{
		progressBar.value = 0f; 
		this.container1.gameObject.SetActive(false); 
	}

}
