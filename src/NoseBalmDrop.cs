/*
 * Runs the nose-balm step. While the NoseBalm collider stays in contact, the balm textures build
 * up and the progress bar fills. Once full, the balm box greys out, Update fades the balm and
 * red-nose textures, and the syrup tool is enabled.
 */
using UnityEngine;

public class NoseBalmDrop : MonoBehaviour {


	public UITexture[] balmOnNose;
	public UITexture balmBox;
	public BoxCollider syrup;
	public UITexture[] redNose;
	public TweenScale noseBalmScaling;
	public TweenScale syrupScaling; 
	public GameObject gesture; 
	public GameObject syrupGesture;
	public  UIProgressBar progressBar;
	#region PRIVATE VARIABLES
	bool isNoseBalm; 
	#endregion
	// Use this for initialization
	void Start () {
	
	}
	void OnPress(bool isPressed)
	{
		if (isPressed) 
		{
			gesture.SetActive(false); 
			noseBalmScaling.enabled = false; 
			noseBalmScaling.transform.localScale = new Vector3(1f, 1f, 1f); 

		}
		else
		{

		}
	}
	// Update is called once per frame
	void Update () {
	
		if(isNoseBalm)
		{
			balmOnNose[0].alpha -= 0.01f;
			balmOnNose[1].alpha -= 0.01f;
			redNose[0].alpha -= 0.01f;
			redNose[1].alpha -= 0.01f;
			// Either balm texture falling below 0.001 ends the fade for all four textures, since
			// they all drop at the same rate.
			if(balmOnNose[0].alpha < 0.001f || balmOnNose[1].alpha < 0.001f)
			{	
				isNoseBalm = false; 
			}
		}
	}
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "NoseBalm") 
		{
			// Each physics contact adds 0.01, so starting from zero about 100 contacts fill the
			// balm and, in step, the bar.
			balmOnNose[0].alpha += 0.01f;
			balmOnNose[1].alpha += 0.01f;
			progressBar.value += 0.01f; 
			if(balmOnNose[0].alpha > 0.999f || balmOnNose[1].alpha > 0.999f)
			{
				// Hides this object's texture and turns its collider off, so staying in contact
				// does not trigger this again.
				GetComponent<UITexture>().enabled = false; 
				GetComponent<BoxCollider>().enabled = false; 
				balmBox.color = Color.gray; 
				isNoseBalm = true; 
				syrupScaling.PlayForward();
				syrup.enabled = true; 
				syrupGesture.SetActive(true);
				progressBar.value = 0f; 
				progressBar.gameObject.SetActive(false); 
				EmitShineParticles.Instance.EmitTheParticles();
			}
		}
	}
}
