/*
 * Runs the eye-drop step. Once pressed and dragged onto an object tagged EyeRedness, the dropper
 * locks in place and fades that eye's redness texture. A second later it starts the drops and a
 * filling progress bar, all on Invoke timers. A counter tells the two applications apart: the
 * first touch frees the dropper again at 5 s. The second also calls the nurse, and at 6 s it greys
 * the tool, hides the redness and, 1.5 s later, swaps in the next container chosen by
 * GameManager's character index.
 */
using UnityEngine;

public class EyeDroper : MonoBehaviour {

	public GameObject gesture;
	public TweenPosition container2; 
	public GameObject container3; 
	public GameObject container7; 
	public UITexture[]  eyeredness; 
	public GameObject banadagePos; 
	public GameObject eyeDroperPos; 
	public ParticleEmitter drops; 
	public TweenPosition nurse2; 
	public UIProgressBar progressBar;


	#region PRIVATE VARIABLES
	private int counter;
	private bool isEyeTouched; 
	private bool isProgressBar; 
	#endregion
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


		if(isEyeTouched)
		{
			// Fades by 0.002 per frame, so a fully opaque texture takes 500 frames to reach zero;
			// characterSelectionIndex must be a valid index into eyeredness.
			eyeredness[GameManager.Instance.characterSelectionIndex].alpha -= 0.002f; 
		}
		if(isProgressBar)
		{
			// Grows 0.0021 per frame once OnDropsDown sets the flag; starting at 0 it passes 0.999
			// after 476 frames (0.9996) and stops there.
			progressBar.value += 0.0021f; 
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
			transform.localScale = new Vector3(1f, 1f, 1f); 
		}
		else
		{

		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "EyeRedness") 
		{		
			GetComponent<BoxCollider>().enabled = false; 
			GetComponent<ToolController>().enabled = false;
			GetComponent<UIDragObject>().enabled = false;
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			TweenPosition.Begin(this.gameObject, 1f, other.gameObject.transform.position, true);
			isEyeTouched = true; 
			// The first touch plays the first TweenRotation. The second plays the second one,
			// hides the hint's texture, and schedules the nurse at 3 s and the final step at 6 s.
			counter++;
			if(counter == 2)
				gesture.GetComponent<UITexture>().enabled = false;
			if(counter == 1)
			{
				GetComponents <TweenRotation>()[0].PlayForward();
			}
			else
			{
				GetComponents <TweenRotation>()[1].PlayForward();
				nurse2.gameObject.SetActive(true); 
				Invoke("OnNurseCall", 3.0f);
				Invoke("OnEyeDroperFinished", 6.0f);
			}
			// Both touches free the dropper at 5 s; on the second touch OnEyeDroperFinished locks
			// it again a second later.
			Invoke("OnEyeFillerFinished", 5.0f);
			Invoke("OnDropsDown", 1.0f); 

		}
	}
	public void OnNurseCall()
	{
		SoundManager.Instance.PlayNurseSound1();
		NurseReverse(); 
	}
	void NurseReverse()
	{
		nurse2.PlayReverse(); 
	}
	void OnEyeFillerFinished()
	{
		gesture.SetActive(true); 
		GetComponent<TweenRotation>().PlayReverse();
		GetComponent<BoxCollider>().enabled = true; 
		GetComponent<ToolController>().enabled = true;
		GetComponent<UIDragObject>().enabled = true;
		drops.emit = false; 

		isEyeTouched = false; 

		isProgressBar = false;
		gesture.SetActive(true); 
	}
	void OnDropsDown()
	{
		drops.emit = true;
		isProgressBar = true; 
	}
	void OnEyeDroperFinished()
	{
		GetComponent<BoxCollider>().enabled = false; 
		GetComponent<ToolController>().enabled = false;
		GetComponent<UIDragObject>().enabled = false;
		GetComponent<UITexture>().color = Color.gray;
		eyeredness[GameManager.Instance.characterSelectionIndex].gameObject.SetActive(false); 
		EmitShineParticles.Instance.EmitTheParticles(); 
		banadagePos.GetComponents<TweenPosition>()[1].PlayForward();
		eyeDroperPos.GetComponents<TweenPosition>()[1].PlayForward();
		Invoke("OnContainer2Finished", 1.5f);

	}
	void OnContainer2Finished()
	{
		this.container2.gameObject.SetActive(false);

		// Character indexes 1 and 2 go on to container3, and 0 and 3 go on to container7; any
		// other index shows neither.
		if(GameManager.Instance.characterSelectionIndex == 1 || GameManager.Instance.characterSelectionIndex == 2)
		{
			container3.SetActive(true);
		}
		if(GameManager.Instance.characterSelectionIndex == 0 || GameManager.Instance.characterSelectionIndex == 3)
		{
			container7.SetActive(true);
		}
		progressBar.value = 0f; 


	}

}
