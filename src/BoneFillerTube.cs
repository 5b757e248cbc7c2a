using UnityEngine;

public class BoneFillerTube : MonoBehaviour {

	public GameObject gesture;

	public TweenScale boneFillerTube;
	public GameObject tube;
	public GameObject container8;
	public GameObject drop;
	public GameObject dropGesture;

	Vector3 initialPos;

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
		}else{

		}
	
	}
	
	/// <summary>
	/// Only the first contact counts, because the collider, drag and tool controller are turned off
	/// here.
	/// </summary>
	void OnTriggerEnter(Collider other){
		
		if(other.gameObject.tag == "boneFiller"){
			
			// disabling the colider of the tube
			GetComponent<BoxCollider>().enabled = false;
			// disabling the UIDragObject
			GetComponent<UIDragObject>().enabled = false;
			// disabling the ToolController
			GetComponent<ToolController>().enabled = false;
			
			// cashing the initial position of the tube
			initialPos = container8.transform.position;
			
			// showing the droup
			drop.SetActive(true);
			
			// put the boneFillerTube in it's own position after the crack placed
			TweenPosition.Begin(gameObject, 0.7f, other.gameObject.transform.position, true);
			
			// calling tube moving forward
			Invoke("OnTubeFinished", 2f);
			
		}
		
	}
	
	/// <summary>
	/// Runs 2 s after contact and moves the tube object back to container8's position, which was
	/// cached when the tube touched the crack.
	/// </summary>
	void OnTubeFinished(){
		// put the tool in it's original place
		TweenPosition.Begin(tube, 0.7f, initialPos, true);
		
		// gesture of tip objects
		dropGesture.SetActive(true);
	}
}
