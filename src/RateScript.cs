/*
 * Collects a star rating and sends the player on by it. Start takes the children of starsRoot as
 * the stars, and clicking a star fills that many. Rate closes the panel, then opens a feedback
 * email for two stars or fewer and the store page for three or more.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel 
{
	public Texture emptyStar;
	
	public Texture fullStar;
	
	private List<GameObject> stars;
	
	public GameObject starsRoot;
	
	private string rateUsURL = "market://details?id=APP_PACKAGE_ID";
	
	/// <summary>
	/// Starts at 1, so rating without clicking any star takes the email route.
	/// </summary>
	private int currentStars = 1;

	// Use this for initialization
	void Start () 
	{
		stars = new List<GameObject>();
		
		foreach(Transform t in starsRoot.transform)
		{
			stars.Add(t.gameObject);
		}
		currentStars = 1;
	}
	
	void DisableAll()
	{
		foreach(GameObject star in stars)
		{
			star.GetComponent<UITexture>().mainTexture = emptyStar;
		}
	}
	void Enable(int count)
	{
		DisableAll();
		
		for(int i = 0; i < count; i++)
		{
			stars[i].GetComponent<UITexture>().mainTexture = fullStar;
		}
	}
	
	public void btnStarClicked(GameObject star)
	{
		// Each star's object name must be its rating as a whole number, such as 3, or int.Parse
		// throws. The rating must also not exceed the number of star children, because Enable
		// fills stars from the first one.
		int currentStar = int.Parse(star.gameObject.name);
		
		
		Enable(currentStar);
		
		currentStars = currentStar;
	}
	
	public void btnNotNow()
	{
		GoogleAnalytics.LogEvent(Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_NOTNOW, Constants.GA_LABEL_NO_FEEDBACK, 0);
		
		GameNavigationController.Instance.PopMenu();
	}
	
	public void btnRate()
	{
		GameNavigationController.Instance.PopMenu();

		if(this.currentStars <= 2)
		{
			GoogleAnalytics.LogEvent(Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_RATE, Constants.GA_LABEL_EMAIL, 0);
			
			SendEmail();
		}
		else
		{
			GoogleAnalytics.LogEvent(Constants.GA_CATEGORY_FEEDBACK, Constants.GA_ACTION_RATE, Constants.GA_LABEL_STORE, 0);
			
			Application.OpenURL(rateUsURL);
		}
	}
	private void SendEmail()
	{
		string email = "feedback@studio.example";
		
	    string mySubject = MyEscapeURL("Deficiencies in Naughty Nurse");
	    
		string myBody = MyEscapeURL("Hello! Following is what you think can improve the game Naughty Nurse\n");
		
	    Application.OpenURL("mailto:" + email + "?subject=" + mySubject + "&body=" + myBody);
	}
	
	
	string MyEscapeURL (string url)
	{
			// EscapeURL writes spaces as plus signs; these are turned into %20 for the mailto
			// link.
			return WWW.EscapeURL(url).Replace("+","%20");
	}
}
