/*
 * Runs the thermometer step. Holding it shows the selected character's expression. Dropping it in
 * the OpenMouth area locks it there and chains timers: the temperature bar shows at 0.5 s, its
 * arrow scales at 5.5 s, the step finishes at 6.2 s, and the bar hides at 7.2 s, when the
 * stethoscope on the tray becomes usable.
 */
using UnityEngine;

public class Thermometer : MonoBehaviour {


	public GameObject[] expressionsAble;
	public GameObject tempratureBarPanel; 
	public TweenScale arrownOnTempBar; 
	public BoxCollider stethoScopeOnTray;
	public TweenScale stethoScopeOnTrayScaling; 
	public GameObject gesture; 
	public GameObject stethoscopeGesture;


	#region PRIVATE VARIABLES
	bool isTouched; 
	#endregion
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {

	}
	void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			gesture.SetActive(false); 
			// characterSelectionIndex must be a valid index into expressionsAble.
			expressionsAble[GameManager.Instance.characterSelectionIndex].SetActive(true);
			GetComponent<TweenScale>().enabled = false; 
			transform.localScale = new Vector3(1f,1f,1f); 
		}
		else
		{
			// Releasing before contact hides the expression again; after contact, isTouched keeps
			// it shown until OnThermometerFinished.
			if(!isTouched)
			{
				expressionsAble[GameManager.Instance.characterSelectionIndex].SetActive(false);
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "OpenMouth") 
		{
			isTouched = true; 
			GetComponent<BoxCollider>().enabled = false; 
			GetComponent<ToolController>().enabled = false;
			GetComponent<UIDragObject>().enabled = false;


			TweenPosition.Begin(this.gameObject, 1f, other.gameObject.transform.position, true);
			Invoke("OnTempratureBarEnables", 0.5f); 
		}
	}
	void OnTempratureBarEnables()
	{
		tempratureBarPanel.SetActive(true);
		SoundManager.Instance.PlayTempUpSound();

		Invoke("OnArrowScaling", 5f); 
	}
	void OnArrowScaling()
	{
		arrownOnTempBar.PlayForward(); 
		Invoke("OnThermometerFinished", 0.7f); 
	}
	void OnThermometerFinished()
	{
		GetComponent<ToolController>().enabled = true; 
		expressionsAble[GameManager.Instance.characterSelectionIndex].SetActive(false);
		Invoke("OnTempratureBarDisable", 1f); 
		EmitShineParticles.Instance.EmitTheParticles(); 
	}
	void OnTempratureBarDisable()
	{
		tempratureBarPanel.SetActive(false); 
		GetComponent<UITexture>().color = Color.gray;
		stethoScopeOnTray.enabled = true; 
		stethoScopeOnTrayScaling.enabled = true; 
		stethoscopeGesture.SetActive(true); 
	}
}
