/*
 * Runs the ice-pack step: dropping the pack on ForeheadRedness locks it there, starts the
 * temperature arrow after a second and fades both forehead redness textures each frame. When both
 * are gone it greys the pack, enables the tissue tool and its hint, and hides the progress panel
 * 1.5 s later.
 */
using UnityEngine;
using System.Linq;

public class IcePack : MonoBehaviour {
	
	public UITexture[] foreheadRedness;
	public TweenPosition arrowPos; 
	public TweenScale arrowScale;
	public GameObject progressBarPanel; 
	public GameObject gesture; 
	public GameObject tissueGesture; 
	public BoxCollider tissueCol; 



	#region PRIVATE VARIABLES
	bool isIcePack; 
	#endregion
	// Use this for initialization
	void Start () {
		arrowPos.from.y = 156f; 

	}
	
	// Update is called once per frame
	void Update () {

		if(isIcePack)
		{
			for(int i = 0; i < 2; i++)
			{
				// Each frame lowers both alphas by 0.003, so from full opacity they clear after
				// 334 frames; both must fall below 0.001 before the step ends.
				foreheadRedness[i].alpha -= 0.003f; 
			}
			if(foreheadRedness[0].alpha < 0.001f && foreheadRedness[1].alpha < 0.001f)
			{
				GetComponent<ToolController>().enabled = true; 
				GetComponent<UITexture>().color = Color.gray; 

				tissueGesture.SetActive(true); 
				tissueCol.enabled = true; 
				isIcePack = false; 
				Invoke ("OnIcePackFinished", 1.5f); 
				EmitShineParticles.Instance.EmitTheParticles(); 
			}
		}

	}
	void OnPress(bool isPressed)
	{
		if (isPressed) 
		{
			gesture.SetActive(false); 
			progressBarPanel.SetActive(true); 
			GetComponent<TweenScale>().enabled = false; 
		}
		else
		{

		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "ForeheadRedness") 
		{
			TweenPosition.Begin(this.gameObject, 1f, other.gameObject.transform.position, true);
			GetComponent<BoxCollider>().enabled = false; 
			GetComponent<UIDragObject>().enabled = false; 
			GetComponent<ToolController>().enabled = false; 
			isIcePack = true; 
			Invoke("OnTempDown", 1f); 
		}
	}
	void OnTempDown()
	{
		arrowPos.PlayForward(); 
	}
	public void OnArrowFinished()
	{
		arrowScale.PlayForward(); 
	}
	void OnIcePackFinished()
	{
		progressBarPanel.SetActive(false); 
	}
}
