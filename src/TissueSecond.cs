/*
 * Runs the second tissue step: while in contact with FaceWater, both water textures fade by 0.005
 * per contact and the bar fills by the same amount, about 200 contacts from full opacity. When one
 * texture clears, the tissue returns to its rest position and the box greys. A second later
 * container5 slides out while container6 appears.
 */
using UnityEngine;
using System.Linq;

public class TissueSecond : MonoBehaviour {


	public UITexture[] faceWater;
	public Vector3 tissueLastPos; 
	public UITexture tissueBox; 
	public UITexture tissueBoxBack;
	public UITexture tissue;  
	public TweenScale box; 
	public GameObject gesture;
	public TweenPosition container5; 
	public GameObject container6; 
	public UIProgressBar progressBar; 
	#region PRIVATE VARIABLES
	bool isProgressBar;
	#endregion
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnPress(bool isPressed)
	{
		if (isPressed) 
		{
			gesture.SetActive(false); 
			box.enabled = false; 
			box.transform.localScale = new Vector3(1f, 1f, 1f); 
		}
		else
		{
			
		}
	}
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "FaceWater") 
		{
			for(int i = 0; i < 2; i++)
			{
				faceWater[i].alpha -= 0.005f; 
			}
			progressBar.value += 0.005f; 
			if(faceWater[0].alpha < 0.001f || faceWater[1].alpha < 0.001f)
			{
				GetComponent<BoxCollider>().enabled = false; 
				GetComponent<UIDragObject>().enabled = false; 
				GetComponent<ToolController>().enabled = false; 
				TweenPosition.Begin(this.gameObject, 1f, tissueLastPos, true);
				tissueBox.color = Color.gray; 
				tissueBoxBack.color = Color.gray; 
				tissue.color = Color.gray; 
				Invoke ("OnTissueFinished", 1f); 
				progressBar.value = 0f; 
				EmitShineParticles.Instance.EmitTheParticles(); 

			}
		}
	}
	void OnTissueFinished()
	{
		// Setting from to 0 and to to -630 and then resetting makes the slide start at x 0 each
		// time it plays.
		container5.to.x = -630f; 
		container5.from.x = 0f;
		container5.ResetToBeginning(); 
		container5.PlayForward(); 

		container6.SetActive(true); 
	}
}
