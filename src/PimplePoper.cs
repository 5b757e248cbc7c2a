/*
 * Runs the pimple step. Each Pimple touched is hidden, flashes the pain faces for half a second
 * and adds 0.2 to the bar, using a counter kept in GameManager. The fifth pop finishes the step; a
 * second later the bar resets and the x-ray container appears.
 */
using UnityEngine;

public class PimplePoper : MonoBehaviour {


	public GameObject[] painFace;
	public GameObject paperContainer;
	public GameObject xRayContainer; 
	public GameObject gesture;
	public Vector3 poperLastPos; 
	public UIProgressBar progressBar; 

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnPimplePoperPressed()
	{
		gesture.SetActive(false); 
		paperContainer.GetComponent<TweenScale>().enabled = false; 
		paperContainer.transform.localScale = new Vector3(1f,1f,1f); 
	}

		void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Pimple") 
		{
			other.gameObject.SetActive(false); 
			painFace[0].SetActive(true);
			painFace[1].SetActive(true);
			GameManager.Instance.pimplesCounter ++; 
			progressBar.value += 0.2f; 
			SoundManager.Instance.PlayPopSound(); 

			// Five pops at 0.2 each fill the bar to 1; resetting the shared counter lets the step
			// start from zero again.
			if(GameManager.Instance.pimplesCounter > 4)
			{
				paperContainer.GetComponent<BoxCollider>().enabled = false; 
				paperContainer.GetComponent<UIDragObject>().enabled = false;
				paperContainer.GetComponent<ToolController>().enabled = false;

				TweenPosition.Begin(this.gameObject, 1f, poperLastPos, true);
				GetComponent<UITexture>().color = Color.gray; 
				GetComponent<UITexture>().color = Color.gray; 
				GetComponent<UITexture>().color = Color.gray; 
 			   	GameManager.Instance.pimplesCounter = 0; 
				Invoke("OnPoperFinished", 1f); 
				EmitShineParticles.Instance.EmitTheParticles(); 

			}
			// Scheduled for every pop, so overlapping pops each hide both faces when their own
			// timer runs.
			Invoke("faceExpressions", 0.5f);
			
		}
	}
	void faceExpressions()
	{
		painFace[0].SetActive(false);
		painFace[1].SetActive(false);
	}

	void OnPoperFinished()
	{
		progressBar.value = 0f;
		this.xRayContainer.SetActive(true); 
	}

}
