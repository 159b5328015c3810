/*
 * Runs the track selection screen. Start locks the tracks beyond the saved progress. For an
 * unlocked track, SelectTrack shows its storyboard and a loading bar, then loads the race scene
 * after 1.5 s, with the chosen level stored on the game manager. Once loading starts, the
 * Loadinglevel flag blocks further selections and the back button.
 */
using UnityEngine;
using System.Collections;
public class SelectionScript : MonoBehaviour {
    GameObject progressDialog;
    bool Loadinglevel;
    public GameObject[] lockArray;
    GameObject LoadingBack;
		public GameObject[] storyBoard;
		GameObject UpperBarLoading;
    // Use this for initialization
	void  Start () {
				HideStoryBoard ();
        Loadinglevel = false;
		UpperBarLoading = GameObject.Find("LoadingBarUpper");
		LoadingBack=GameObject.Find("BackLoading");
		LoadingBack.SetActive(false);
          // Element 0 is never changed, and element i is locked when i is not below trackcounter.
          // With trackcounter 3, elements 1 and 2 unlock and elements 3 to 9 lock, which matches
          // SelectTrack's trackNum ≤ 3 rule.
          for (int i = 1; i < 10; i++)
            {

              if (i >= PlayerPrefs.GetInt("trackcounter", 0))
              {
                  lockArray[i].SetActive(true);
                  Debug.Log("Enter in Log, Vale of I" + i);
              }
              else
              {
                  lockArray[i].SetActive(false);
              }
            }
          ConsoliAds.Instance.ShowInterstitial(1);
		Debug.Log(" ****************** Selection Screen ShowAd(1) *********************");
		ConsoliAds.Instance.LogScreen("TrackSelect");  
	}

	// Update is called once per frame
	void Update () {
			
				Time.timeScale = 1;
				if (Application.platform == RuntimePlatform.Android) {
						if (Input.GetKey (KeyCode.Escape)) {
								// On Android, the back key returns to scene 0.
								Application.LoadLevel (0);
						}
				}
	}
	

	public void SelectTrack(int trackNum)
	{
		Debug.Log("Selected Track ="+trackNum);
		// Tracks are numbered from 1, so trackNum 1 shows storyBoard[0].
		if (trackNum<=PlayerPrefs.GetInt("trackcounter", 0 )&&!Loadinglevel)
          {
              Debug.Log("" + trackNum);
              Loadinglevel = true;
              LoadingBack.SetActive(true);
				storyBoard[trackNum-1].SetActive(true);
				GameObject.Find ("SM_ButtonSound").GetComponent<AudioSource> ().Play ();
              Debug.Log("Etner in Log level1");
							StartCoroutine(LoadingWait(1));
              StartCoroutine(NewScene(trackNum));
				ConsoliAds.Instance.HideBanner();
			
        }
		
	}
	void HideStoryBoard(){
				foreach (GameObject storyboarad in storyBoard) {
						storyboarad.SetActive (false);
				}
	}

	public void BackButton()
	{
		if(!Loadinglevel){
		GameObject.Find ("SM_ButtonSound").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel(0);
		}
	}

    /// <summary>
    /// Widens the bar by setting its x scale to i, from 1 up to 19, once every 0.1 s; that takes
    /// about 1.9 s, a little longer than NewScene's wait.
    /// </summary>
    public IEnumerator LoadingWait(int i)
    {
        Debug.Log("Enter in co routine 1");
        yield return new WaitForSeconds(0.1f);
	UpperBarLoading.transform.localScale=new Vector2(i,0.8f);
        i++;
        if (i < 20)
        {
            Debug.Log(i);
            Debug.Log("Enter in co routine 2");
            StartCoroutine(LoadingWait(i));
        }

    }
    public IEnumerator NewScene(int trackNum)
    {
        yield return new WaitForSeconds(1.5f);
        Debug.Log("Enter");

        GameManager.Instance.currentLevel = trackNum;
        Application.LoadLevel(2);
        ConsoliAds.Instance.LogEvent("ButtonClick", "MainMenuScene", "RaceButtonUp", 0);
    }
	void OnApplicationPause(bool pauseStatus)
	{
		if(!pauseStatus) return;
		Debug.Log("Game is exit from Selection  scene****************************************************************");
		ConsoliAds.Instance.LogEvent("ExitGame", "SelectionScene", "Game is Exit", 0);
	}

}
