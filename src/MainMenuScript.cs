/*
 * Runs the main menu. Start turns free mode off, finds and hides the help, exit and rating
 * dialogs, shows ads and logs the screen. The isMainMenuEnable flag acts as a shared gate: opening
 * a dialog clears it, so the race, help, more-fun and remove-ads buttons do nothing, and the hide
 * and no buttons set it again. Button handlers play a click sound and log an event, then load a
 * scene, open a link or toggle a dialog.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;

public class MainMenuScript : MonoBehaviour {
    GameObject helpScreen;
    GameObject ExitDialog;
    bool isMainMenuEnable;
    GameObject RateUs;
    GameObject ModeSelect;
    GameObject mainMenuObj;

    // Use this for initialization
    void Start () {
			GameManager.Instance.gameFreeMode = false;
			mainMenuObj = GameObject.Find("MainObject");
			helpScreen = GameObject.Find("HelpScreen");
			helpScreen.SetActive(false);
			ExitDialog = GameObject.Find("ExitDialog");
			RateUs = GameObject.Find("RateUsDialog");
			isMainMenuEnable = true;
			ExitDialog.SetActive(false);
			RateUs.SetActive(false);
			// The visit counter grows by one each time the menu starts, and the rating dialog
			// opens when the new value is a multiple of 3: a stored 2 becomes 3 and shows it,
			// while 3 becomes 4 and does not.
			int rate_count= PlayerPrefs.GetInt("rating_dialog",0);
			PlayerPrefs.SetInt("rating_dialog",rate_count+1);
			if(PlayerPrefs.GetInt("rating_dialog",0)%3==0){
				RateUs.SetActive(true);
				isMainMenuEnable = false;
			}
			ConsoliAds.Instance.ShowBanner(0);
			ConsoliAds.Instance.ShowInterstitial(0);
			Debug.Log(" ****************** Main Menu ShowAd(0) *********************");
			ConsoliAds.Instance.LogScreen("MainMenu Screen");
    }

	// Update is called once per frame
    void Update()
    {
        // Resets the time scale to normal on every frame, so any scale set elsewhere does not stay
        // in effect on the menu.
        Time.timeScale = 1;
		if (Application.platform == RuntimePlatform.Android)
	    {
		    // GetKey is true on every frame the key is held, so the exit dialog simply stays
		    // shown; Unity reports the Android back button as Escape.
		    if (Input.GetKey(KeyCode.Escape))
		    {
                Debug.Log("Exeit button active");
				ExitDialog.SetActive(true);
                isMainMenuEnable = false;
		    }
		}
    }

	public void hideRateUs(){
		ONClick_Sound();
		RateUs.SetActive(false);
		isMainMenuEnable = true;
	}

	public void RaceBtnUp()
	{
        if (isMainMenuEnable)
        {
            ONClick_Sound();
            isMainMenuEnable = false;
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "RaceButtonUp", 0);
			Debug.Log("Enter in Game Mode");
            Application.LoadLevel(1);
        }
        
	}

	/// <summary>
	/// This handler does not check isMainMenuEnable.
	/// </summary>
	public void SelectModeUp(int mode)
	{   
        GameManager.Instance.selectedMode = mode;
		// Mode 1 turns free mode on and loads scene 2, mode 2 turns it off and loads scene 1, and
		// any other value only stores selectedMode.
		if (mode == 1)
		{
            GameManager.Instance.gameFreeMode = true; // default mode(free play)
			Debug.Log("Enter in Zero Mode...................");
            Application.LoadLevel(2);
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "FreeModeSelect", 0);
		}
		else if (mode == 2)
		{
            ONClick_Sound();
			Debug.Log("Enter in One Mode...................");
            GameManager.Instance.gameFreeMode = false; // career mode
            Application.LoadLevel(1);
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "CareerModeSelect", 0);
		}
		Debug.Log(".............Select Mode...................");
	}



	public void HelpBtnUp()
	{
        if (isMainMenuEnable)
        {
            ONClick_Sound();
            isMainMenuEnable = false;
            helpScreen.SetActive(true);
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "HelpButtonUp", 0);
        }
        
	}

    public void HideHelpScreen()
    {
        ONClick_Sound();
        isMainMenuEnable = true;
        helpScreen.SetActive(false);
    }

    public void HideModeScreen()
    {
        isMainMenuEnable = true;
    }

    public void YesButtonUp()
    {
        ONClick_Sound();
        Application.Quit();
    }

    public void NoButtonUp()
    {
        ONClick_Sound();
        ExitDialog.SetActive(false);
        isMainMenuEnable = true;
    }

    public void HideUpdateScreen()
    {
        
        ONClick_Sound();
        animateDialog(GameObject.Find("NewUpdate"), new Vector3(-8f, 0f));
        isMainMenuEnable = true;
    }
    public void SendEmail()
    {
        ONClick_Sound();
        isMainMenuEnable = true;
        RateUs.SetActive(false);

        string email = ConsoliAds.Instance.supportEmail;
        // The escaper encodes spaces as "+", which a mailto link shows literally, so the "+" signs
        // are swapped for "%20".
        string subject = MyEscapeURL("Feeback");
        string body = MyEscapeURL(string.Empty);
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }

    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void MoreFun()
    {
        if (isMainMenuEnable)
        {
            ONClick_Sound();
            Debug.Log("Enter in Log_________");
            Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "More fun", 0);
        }
    }

    /// <summary>
    /// The first block runs only when no dialog holds the menu. A val of 1 runs the rating path
    /// even while the gate is closed, which is the state Start leaves when it opens the rating
    /// dialog.
    /// </summary>
    public void RateUsBtn(int val)
    {
        if (isMainMenuEnable)
        {
            isMainMenuEnable = true;
            RateUs.SetActive(false);
            // Stores the time of the rating tap in preferences as text.
            PlayerPrefs.SetString("RatingDate", System.DateTime.Now.ToString());

            Application.OpenURL(ConsoliAds.Instance.RateUsURL());
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "RateUs", 0);
        }
        if (val == 1)
        {
            isMainMenuEnable = true;
            RateUs.SetActive(false);



            ONClick_Sound();
            PlayerPrefs.SetString("RatingDate", System.DateTime.Now.ToString());

            Application.OpenURL(ConsoliAds.Instance.RateUsURL());
            ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "RateUs", 0);
        }
    }

    public void RemoveAdsUp(){

			if (isMainMenuEnable) {
							// Starts a purchase of the first item in the store's goods list; the
							// purchase itself is handled by the store library.
							StoreInventory.BuyItem (SoomlaCore.goods [0].ItemId);
							ONClick_Sound ();
							ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "RemoveAdsBtn", 0);
			}
	}
	
	public void remove_ads(){
		
		// The flag is written and the banner hidden only the first time; later calls change
		// nothing.
		if (!PlayerPrefsX.GetBool ("cartransporter_unlock_remove_ads")) {
			PlayerPrefsX.SetBool ("cartransporter_unlock_remove_ads", true);
			ConsoliAds.Instance.HideBanner();
		}
	}

	void animateDialog(GameObject gameObj, Vector3 points)
	{
	}

	public void RestoreBtnUp(){ 
			ConsoliAds.Instance.LogEvent ("ButtonClick", "MainMenuScene", "Restore_Btn", 0);
			ONClick_Sound ();
	}


	/// <summary>
	/// Unity calls this on both pause and resume; the exit is logged on pause only.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
		{
				if(!pauseStatus) return;
				Debug.Log("Game is exit from MainMenu  scene****************************************************************");
				ConsoliAds.Instance.LogEvent("ExitGame", "MainMenuScene", "Game is Exit", 0);
		}
	 



		void ONClick_Sound(){
				// Looks up the click sound source by name on every call, so an object with that
				// name must exist in the scene.
				GameObject.Find ("MM_ButtonClick").GetComponent<AudioSource> ().Play ();
		}

}
