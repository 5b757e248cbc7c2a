/*
 * Runs the steamer treatment step. Start shows the selected character's body and parts, picks a
 * skeleton sprite for some characters, and schedules the blink loop and the nurse call. Pressing
 * the steamer sets isSteamer, which makes Update raise the sweat alpha and the progress bar every
 * frame. When the first sweat texture passes alpha 0.999, the step ends: the steam and loop sound
 * stop, container4 slides out and container5 appears.
 */
using UnityEngine;

public class PlayScreenPanel : BasePanel 
{
	public GameObject[] patientsBodeis;
	
	public GameObject[] bodyparts;
	
	public GameObject streamerGesture;
	
	public GameObject redButton;
	
	public GameObject greenButton;
	
	public UITexture[] faceSweating;
	
	public ParticleEmitter steamerSmoke;
	
	public TweenPosition container4;
	
	public GameObject container5;
	
	public SpriteRenderer skeletonTexture;
	
	public Sprite[] skeleton;
	
	private bool isSteamer;
	
	public GameObject[] eyeBlinks;
	
	public TweenPosition nurse;
	
	public UIProgressBar progressBar;
	
	// Use this for initialization
	
	
	void Start ()
	{
		
		AdvertisementManager.Instance.ShowBannerAd();
		
		GoogleAnalytics.LogScreenView("Treatment Screen");
		
		patientsBodeis[GameManager.Instance.characterSelectionIndex].SetActive(true);
		
		bodyparts[GameManager.Instance.characterSelectionIndex].SetActive(true);
		
		// Only characters 0 and 3 take a sprite from the skeleton array. Any other index keeps
		// whatever sprite the renderer already has.
		if(GameManager.Instance.characterSelectionIndex == 0)
		{
			skeletonTexture.sprite = skeleton[0];
		}
		else if(GameManager.Instance.characterSelectionIndex == 3)
		{
			skeletonTexture.sprite = skeleton[1];
		}
		
		this.Invoke("OnEyeBlinks",2f);
		this.Invoke("OnNurseCall",3f);
	}
	
	void Update()
	{
		if(isSteamer == true)
		{
			// The increase is per frame, not per second, so the step's length depends on frame
			// rate. Starting from alpha 0 it takes 200 frames, about 3.3 seconds at 60 fps.
			faceSweating[0].alpha +=0.005f;
			faceSweating[1].alpha +=0.005f;
			
			progressBar.value += 0.005f;
			
			if(faceSweating[0].alpha > 0.999f)
			{
				// The flag is cleared first so this block runs once for each steamer press.
				isSteamer = false;
				EmitShineParticles.Instance.EmitTheParticles();
				redButton.SetActive(true);
				greenButton.SetActive(false);
				steamerSmoke.emit =false;
				SoundManager.Instance.StopInGameLoop();
				container4.to.x = -630;
				container4.from.x = 0;
				container4.ResetToBeginning();
				container4.PlayForward();
				container5.SetActive(true);
				
				progressBar.value = 0f;
			}
		}
	}
	
	
	public void OnStreamerButtonClicked()
	{
		isSteamer = true;
		
		steamerSmoke.emit = true;
		
		redButton.SetActive(false);
		
		greenButton.SetActive(true);
		
		// Nothing in this class turns this collider back on, so the red button shown again at the
		// end cannot start the steamer a second time.
		redButton.GetComponent<BoxCollider>().enabled = false;
		
		streamerGesture.SetActive(false);
		
		SoundManager.Instance.PlaySteamerSound();
	}
	
	public void OnNurseCall()
	{
		SoundManager.Instance.PlayNurseSound1();
		
		NurseReverse();
	}
	
	void NurseReverse()
	{
		nurse.PlayReverse();
	}
	
	void OnEyeBlinks()
	{
		eyeBlinks[GameManager.Instance.characterSelectionIndex].SetActive(true);
		
		this.Invoke("OnEyesClosed",0.2f);
	}
	
	void OnEyesClosed()
	{
		eyeBlinks[GameManager.Instance.characterSelectionIndex].SetActive(false);
		
		this.Invoke("OnEyeBlinks2",3f);
	}
	
	void OnEyeBlinks2()
	{
		eyeBlinks[GameManager.Instance.characterSelectionIndex].SetActive(true);
		
		this.Invoke("OnEyesClosed2",0.2f);
	}
	
	void OnEyesClosed2()
	{
		eyeBlinks[GameManager.Instance.characterSelectionIndex].SetActive(false);
		
		this.Invoke("OnEyeBlinks3",0.7f);
	}
	
	void OnEyeBlinks3()
	{
		eyeBlinks[GameManager.Instance.characterSelectionIndex].SetActive(true);
		
		this.Invoke("OnEyesClosed3",0.2f);
	}
	
	void OnEyesClosed3()
	{
		eyeBlinks[GameManager.Instance.characterSelectionIndex].SetActive(false);
		
		this.Invoke("OnEyeBlinks",3f);
	}
}
