/*
 * Runs the syrup step, the last in the chain: the spoon dropped on SyrupInMouth tilts, slides in
 * over 0.7 s and opens the mouth for character 1 or 2. Timed calls then follow from contact: syrup
 * tweens at 0.5 s, sound at 1.5 s, spoon back and mouths closed at 2.2 s, tools greyed and moved
 * off at 2.7 s, and the final panel pushed at 3.7 s.
 */
using UnityEngine;

public class Syrup : MonoBehaviour {


	public UITexture syrupBottle;
	public UITexture spoon; 
	public TweenScale syrupScaling; 
	public GameObject gesture; 
	public GameObject syrup;
	public GameObject[] mouthOpen;
	public GameObject noseBalmPos; 
	public GameObject syrupPos; 

	#region PRIVATE VARIABLES
	bool isSyrup;  
	#endregion
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(isSyrup)
		{
			isSyrup = false; 
		}
	}
	void OnPress(bool isPressed)
	{
		if (isPressed) 
		{
			gesture.SetActive(false); 
			syrupScaling.enabled = false; 
			syrupScaling.transform.localScale = new Vector3(1f, 1f, 1f); 
		}
		else
		{
					
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "SyrupInMouth") 
		{
			GetComponent<BoxCollider>().enabled = false; 
			GetComponent<UIDragObject>().enabled = false; 
			GetComponent<ToolController>().enabled = false; 
			GetComponent<TweenRotation>().PlayForward(); 
			TweenPosition.Begin(this.gameObject, 0.7f, other.gameObject.transform.position, true);
			// Only characters 1 and 2 have an open-mouth object; other indexes skip this
			// animation.
			if(GameManager.Instance.characterSelectionIndex == 1)
			{
				mouthOpen[0].SetActive(true); 
			}
			else if(GameManager.Instance.characterSelectionIndex == 2)
			{
				mouthOpen[1].SetActive(true);
			}
			Invoke("OnSyrupFinished", 0.5f); 



		}
	}
	void OnSyrupFinished()
	{
		syrup.GetComponent<TweenScale>().PlayForward();
		syrup.GetComponent<TweenPosition>().PlayForward();
		isSyrup = true; 
		Invoke("OnSyrupSound", 1f); 
 		Invoke("OnSpoonReturned", 1.7f); 
	}
	void OnSyrupSound()
	{
		SoundManager.Instance.PlaySyrupSound();
	}
	void OnSpoonReturned()
	{
		GetComponent<ToolController>().enabled = true; 
		GetComponent<TweenRotation>().PlayReverse(); 

		// Both entries are closed whichever one was opened, so mouthOpen needs two elements.
		mouthOpen[0].SetActive(false);
		mouthOpen[1].SetActive(false);
		
	
		Invoke("OnSyrupEnd", 0.5f);
		EmitShineParticles.Instance.EmitTheParticles(); 
	}

	void OnSyrupEnd()
	{
		syrupBottle.color = Color.gray; 
		spoon.color = Color.gray; 
		GetComponent<ToolController>().enabled = false; 

		// The second TweenPosition on each tool moves it off the tray.
		noseBalmPos.GetComponents<TweenPosition>()[1].PlayForward();
		syrupPos.GetComponents<TweenPosition>()[1].PlayForward();
		Invoke("FinalPanel", 1f);
	}

	void FinalPanel()
	{
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalPanel); 

	}
}
