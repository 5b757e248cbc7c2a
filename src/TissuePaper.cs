/*
 * Runs the first tissue step: while the tissue touches Nosei, both nose textures fade and the bar
 * fills, with sniff sounds along the way. When one texture clears, the tissue moves to its rest
 * position and the box greys. A second later the ice pack and tissue slide off and container4
 * appears; 1.5 s after that, container3 is hidden and the bar reset.
 */
using UnityEngine;

public class TissuePaper : MonoBehaviour {

	public UITexture[] nosei;
	public Vector3 tissueLastPos; 
	public UITexture tissueBox; 
	public UITexture tissueBoxBack;
	public UITexture tissue;  
	public TweenScale box; 
	public GameObject gesture;
	public TweenPosition container3; 
	public GameObject container4;
	public GameObject icePackPos;
	public GameObject tissuePos; 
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
		if(other.gameObject.tag == "Nosei") 
		{
			for(int i = 0; i < 2; i++)
			{
				// Each contact removes 0.007, so a fully opaque texture clears after 143 contacts.
				nosei[i].alpha -= 0.007f; 
			}

			progressBar.value += 0.007f;

			if(nosei[0].alpha < 0.001f || nosei[1].alpha < 0.001f)
			{
				GetComponent<BoxCollider>().enabled = false; 
				GetComponent<UIDragObject>().enabled = false; 
				GetComponent<ToolController>().enabled = false; 
				TweenPosition.Begin(this.gameObject, 1f, tissueLastPos, true);
				tissueBox.color = Color.gray; 
				tissueBoxBack.color = Color.gray; 
				tissue.color = Color.gray; 
				Invoke ("OnTissueFinished", 1f); 
				EmitShineParticles.Instance.EmitTheParticles(); 

			}
			// Each window is 0.01 wide, more than the 0.007 step, so a steady fade from above
			// lands in it at least once and plays a sniff.
			if((nosei[0].alpha > 0.7f && nosei[0].alpha < 0.71f) || (nosei[1].alpha > 0.7f && nosei[1].alpha < 0.71f) )
			{
				SoundManager.Instance.PlaySniffSound();
			}
			if((nosei[0].alpha > 0.3f && nosei[0].alpha < 0.31f) || (nosei[1].alpha > 0.3f && nosei[1].alpha < 0.31f) )
			{
				SoundManager.Instance.PlaySniffSound();
			}

		}
	}

	void OnTissueFinished()
	{
		icePackPos.GetComponent<ToolController>().enabled = false;
		icePackPos.GetComponents<TweenPosition>()[1].PlayForward(); 
		tissuePos.GetComponents<TweenPosition>()[1].PlayForward(); 
		container4.SetActive(true); 
		Invoke("OnContainer3Finished", 1.5f); 
	}
	void OnContainer3Finished()
	{
		this.container3.gameObject.SetActive(false); 
		progressBar.value = 0f; 
	}
}
