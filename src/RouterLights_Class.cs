using UnityEngine;
using System.Collections;

public class RouterLights_Class : MonoBehaviour {
	public GameObject routerBlueLight;
	public GameObject routerRedLight;
	private int flashLoops;
	// Use this for initialization
	void Start () {
		routerBlueLight.SetActive (false);
		routerRedLight.SetActive (false);
		// Start forces the status off, so the lights stay dark until it is set true.
		GameManager.Instance.routerLightStatus = false;
		flashLoops = 0;
	}

	// Update is called once per frame
	void Update () {

		if (GameManager.Instance.routerLightStatus == false) {
			routerBlueLight.SetActive (false);
			routerRedLight.SetActive (false);
			StopAllCoroutines ();
			// Resetting flashLoops lets up to two flash loops start again once the status turns
			// true.
			flashLoops = 0;
		} else if (GameManager.Instance.routerLightStatus == true && flashLoops <= 1) {
			// Runs on each frame while flashLoops is 0 or 1, so two loops start.
			StartCoroutine (Router_Flash_Light ());
		}

	}


	IEnumerator Router_Flash_Light()
	{
		flashLoops = flashLoops + 1;

		// Update stops the loop as soon as the status goes false and hides both lights.
		while (GameManager.Instance.routerLightStatus == true) {
			Debug.Log ("While Loop to print Light Status_______________________________________________");
			yield return new WaitForSeconds (0.5f);	
			routerBlueLight.SetActive (false);
			routerRedLight.SetActive (true);
			yield return new WaitForSeconds (0.5f);	
			routerBlueLight.SetActive (true);
			routerRedLight.SetActive (false);
			yield return new WaitForSeconds (0.5f);	
		}

	}
}
