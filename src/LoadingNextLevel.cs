/*
 * Shows a level's loading screen when the game manager raises its nextlevel flag. Update turns on
 * the preview object, the storyboard for the current level and the loading panel, and starts a
 * timed loop. It then clears the flag, so all of this runs once per request.
 */
using UnityEngine;
using System.Collections;

public class LoadingNextLevel : MonoBehaviour {
		public GameObject levelpre;
		public GameObject[] storyBoarad;
		GameObject UpperBarLoading;
		GameObject LoadingNxt;
		// Use this for initialization
		void Start () {
				// Start needs at least ten storyboard entries.
				for(int i=0;i<10;i++){
					storyBoarad[i].SetActive(false);
				}
				LoadingNxt = GameObject.Find ("LoadingNextLevel");
				LoadingNxt.SetActive (false);


		}

		// Update is called once per frame
		void Update ()
		{
				if (GameManager.Instance.nextlevel) {
						Debug.Log ("Loading Screeen.............");
						levelpre.SetActive (true);
						// Level 1 maps to index 0.
						storyBoarad [GameManager.Instance.currentLevel-1].SetActive (true);
						Debug.Log ("Loading Screeen of Level............."+GameManager.Instance.currentLevel);
						LoadingNxt.SetActive (true);
						StartCoroutine (LoadingWait (1));
						GameManager.Instance.nextlevel = false;
				}


		}

		public void RateUsBtn(){
				Application.OpenURL (ConsoliAds.Instance.RateUsURL());
				ConsoliAds.Instance.LogEvent("ButtonClick", "FinalScene", "RateUs", 0);
		}

		public IEnumerator LoadingWait(int i){
				yield return new WaitForSeconds(0.05f);
				i+=3;
				Debug.Log ("Next Level Bar Status: " + i);
		// Steps of 3 starting from 1 stop at 235, which takes 78 steps of 0.05 s, about 3.9 s;
		// each step only writes a log line.
		if (i < 235) {
						StartCoroutine (LoadingWait (i));
		}

		}
}
