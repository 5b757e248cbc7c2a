/*
 * Runs the x-ray step. Pressing the scanner plays its sound. When it meets the Xray collider,
 * dragging stops, container7 slides to x -630 and container8 appears. After a second the x-ray
 * panel is swapped for the zoom panel.
 */
using UnityEngine;
using System.Linq;

public class XrayPos : MonoBehaviour {


	public GameObject xrayPanel; 
	public TweenPosition container7; 
	public GameObject container8;
	public GameObject xrayMachine; 
	public GameObject xrayZoomPanel;
	public GameObject gesture; 

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void OnScannerPressed()
	{
		SoundManager.Instance.PlayXraySound(); 
		gesture.SetActive(false); 
	}
	public void OnScannerReleased()
	{
		SoundManager.Instance.StopInGameLoop();
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Xray") 
		{
			xrayMachine.GetComponent<BoxCollider>().enabled = false; 
			xrayMachine.GetComponent<UIDragObject>().enabled = false; 
			SoundManager.Instance.StopInGameLoop();

			container7.to.x = -630f; 
			container7.from.x = 0f;
			container7.ResetToBeginning(); 
			container7.PlayForward(); 
			
			container8.SetActive(true); 
			Invoke("OnPopup", 1f); 
		}
	}

	void OnPopup()
	{
		this.xrayPanel.SetActive(false); 
		this.xrayZoomPanel.SetActive(true); 
	}
}
