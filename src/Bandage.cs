/*
 * Lets the player drag a bandage onto a bruise, where it locks in place and advances a progress
 * bar; once enough bandages are placed, the eye-drop step is enabled. The placed count lives in
 * GameManager and is shared by every bandage, so whichever one lands last triggers the finish.
 */
using UnityEngine;

public class Bandage : MonoBehaviour {

	public UITexture bowl;
	public UITexture bowlFront;

	public Texture bandageOnScreen;
	public Texture bandageOnTray;

	public GameObject gesture;

	public TweenScale bandageScaling;

	public GameObject bandage3;

	public GameObject eyeDropGesture;
	public BoxCollider eyeDropOnTray;
	public TweenScale eyeDropOnTrayScaling;

	public UIProgressBar progressBar;

	bool isTouched = false;

	// Use this for initialization
	void Start () {
	
		// Character index 3 has a third bruise, so a third bandage is shown.
		if(GameManager.Instance.characterSelectionIndex == 3){
			bandage3.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnPress(bool isPressed){

		if(isPressed){
			gesture.SetActive(false);
			GetComponent<UITexture>().mainTexture = bandageOnScreen;
			GetComponent<UITexture>().MakePixelPerfect();
			bandageScaling.enabled = false;
		}else{
			// Once the bandage has landed on a bruise, releasing it keeps the on-screen texture
			// instead of reverting to the tray image.
			if(!isTouched){
				GetComponent<UITexture>().mainTexture = bandageOnTray;
				GetComponent<UITexture>().MakePixelPerfect();
			}
		}


	}

	void OnTriggerEnter(Collider other){

		if(other.gameObject.tag == "Bruise"){

			isTouched = true;

			GetComponent<BoxCollider>().enabled = false;
			GetComponent<ToolController>().enabled = false;
			GetComponent<UIDragObject>().enabled = false;

			// setting the parent
			transform.parent = other.transform;
			gameObject.GetComponent<UITexture>().depth = 1;
			
			// disable the colider of the Bruise so that only one bandage can be placed over it
			other.gameObject.GetComponent<BoxCollider>().enabled = false;

			GetComponent<UITexture>().mainTexture = bandageOnScreen;
			GetComponent<UITexture>().MakePixelPerfect();

			// put the bandage in it's own position over the bruise
			TweenPosition.Begin(gameObject, 1f, other.gameObject.transform.position, true);

			GameManager.Instance.bandageCounter ++;
			if(GameManager.Instance.characterSelectionIndex == 3){
				// Three bandages at 0.333 each bring the bar to 0.999, and two at 0.5 each bring
				// it to 1.
				progressBar.value += 0.333f;	
			}else{
				progressBar.value += 0.5f;
			}

			// The finish runs after the third bandage for index 3, and after the second otherwise.
			if(GameManager.Instance.characterSelectionIndex == 3 && GameManager.Instance.bandageCounter > 2){
				Invoke("OnBandageFinished", 1f);
			}else if(GameManager.Instance.characterSelectionIndex != 3 && GameManager.Instance.bandageCounter > 1){
				Invoke("OnBandageFinished", 1f);
			}

		}
	
	}

	void OnBandageFinished(){
		eyeDropGesture.SetActive(true);
		// activating eye drop
		eyeDropOnTray.enabled = true;
		eyeDropOnTrayScaling.enabled = true;
		// coloring the bowl
		bowl.color = Color.gray;
		bowlFront.color = Color.gray;
		// reseting the counter
		GameManager.Instance.bandageCounter = 0;
		progressBar.value = 0;
		EmitShineParticles.Instance.EmitTheParticles();
	}
}
