using UnityEngine;

public class BoneFillerDrop : MonoBehaviour {

	public Vector3 tissueLastPos;

	public UITexture tube;
	public UITexture tubeDrop;
	public UITexture crack;
	public UITexture crackFilled;

	public TweenScale boneFillerTube;

	public GameObject gesture;

	public TweenPosition container8;
	public GameObject boneFillingPanel;
	public UIProgressBar progressBar;

	bool isFilling = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnPress(bool isPressed){

		if(isPressed){
			gesture.SetActive(false);
			boneFillerTube.enabled = false;
			boneFillerTube.transform.localScale = new Vector3(1f,1f,1f);
			// Filling only happens while the tube is held down; releasing it stops the filling.
			isFilling = true;
		}else{
			isFilling = false;
		}
	
	}

	void OnTriggerStay(Collider other){
		
		if(other.gameObject.tag == "boneFiller" && isFilling){

			// adding the almount of alpha on the touch region
			other.gameObject.GetComponent<UITexture>().alpha += 0.006f;

			// updating the progressbar
			progressBar.value += 0.006f;

			// if the value increased
			if(other.gameObject.GetComponent<UITexture>().alpha > 0.999f){
				
				// At 0.006 per physics step, the region turns opaque after about 167 steps, about
				// when the bar fills. Disabling the collider ends further OnTriggerStay calls, so
				// this block runs once.
				GetComponent<BoxCollider>().enabled = false;
				GetComponent<UIDragObject>().enabled = false;
				GetComponent<ToolController>().enabled = false;
				GetComponent<UITexture>().enabled = false;
				
				TweenPosition.Begin(gameObject, 1f, tissueLastPos, true);
				
				// coloring the tools
				tube.color = Color.gray;
				tubeDrop.color = Color.gray;
				crack.gameObject.SetActive(false);
				crackFilled.gameObject.SetActive(false);
				
				// emitting the shine
				EmitShineParticles.Instance.EmitTheParticles();

				// tweening the panel
				container8.to.x = -630f;
				container8.from.x = 0f;
				container8.ResetToBeginning();
				container8.PlayForward();

				// calling panel on finish
				Invoke("OnBoneFillingFinished", 1.5f);
			}
		}
		
	}

	/// <summary>
	/// Runs 1.5 s after filling ends; the final panel follows 1 s later.
	/// </summary>
	void OnBoneFillingFinished(){
		// inactive the panel
		boneFillingPanel.SetActive(false);
		// calling Final panel
		Invoke("FinalPanel", 1f);
	}

	void FinalPanel(){
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.FinalPanel);
	}
}
