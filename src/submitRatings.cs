/*
 * A star-rating menu button. In hide mode a touch loads the main menu; otherwise it saves the
 * rated flag, opens the store page for four or more stars or a feedback page for fewer, and sets
 * SWRVE_NamedEvent before calling base.OnTouch. assignStarTextures colours the stars to match
 * starsGiven, and Awake stores the latest instance in Instance.
 */
using UnityEngine;

public class submitRatings : MenuButtonSWRVE {
	public bool isHideBtn;
	public GameObject[] starsTextures;
	public Texture2D blackStarTexture;
	public Texture2D yellowStarTexture;
	[HideInInspector]
	public int starsGiven = 0;
	public static submitRatings Instance;
    string urlForGame = string.Empty;

	void Awake() {
		Instance = this;
		// Every Awake keeps the saved rated flag, 0 until the player rates.
		PlayerPrefs.SetInt ("isRatedGame", PlayerPrefs.GetInt ("isRatedGame", 0));
	}
	public override void OnTouch() {
        
        urlForGame = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";



	 if(isHideBtn){
        
		// Returning here skips base.OnTouch, so the hide button sends no named event.
		Application.LoadLevel (LevelsManager.MainMenuName);
		return;
	 } else {
        
		// Scores of 4 or 5 take the store branch and 3 or fewer take the feedback branch; both set
		// the rated flag.
		if(starsGiven >= 4){
			PlayerPrefs.SetInt ("isRatedGame", 1);
            Application.OpenURL(urlForGame);
			SWRVE_NamedEvent = "SubmittedFeedBack";
            
		} else {
			PlayerPrefs.SetInt ("isRatedGame", 1);
			Application.OpenURL("https://studio.example/feedback/fastoutlaw/");
            
			SWRVE_NamedEvent = "ui.gameplay.Rated3StarsOrLess";
            
		}

	}
        base.OnTouch();
    }

	public void assignStarTextures(){
       
		// starsGiven must not exceed starsTextures.Length here.
		for(int i=0; i < starsGiven; i++){
			starsTextures[i].GetComponent<Renderer>().material.mainTexture=yellowStarTexture;
		}
		// With starsGiven 3 and five stars, stars 0 to 2 turn yellow and 3 to 4 black; at 5 this
		// loop is skipped.
		if(starsGiven < 5){
			for(int i=starsGiven; i<starsTextures.Length; i++){
             
				starsTextures[i].GetComponent<Renderer>().material.mainTexture=blackStarTexture;	
			}
		}
	}
}
