using UnityEngine;

public class Main_Object : MonoBehaviour {
	private GameObject setPlayerPos;
	private int randomPos;
	void Start () {
		setPlayerPos=GameObject.Find ("Player");

		randomPos = Random.Range (1, 5);
		// Logs the menu screen view once, when this object starts.
		ConsoliAds.Instance.LogScreen("MainMenu Screen");
	}

	void OnApplicationPause(bool pauseStatus){
		
		// Logs the exit event when the app goes to the background, always with value 0.
		if(!pauseStatus) return;
		ConsoliAds.Instance.LogEvent ("ExitGame", "FinalScene", "Game is Exit", 0);
	}
}
