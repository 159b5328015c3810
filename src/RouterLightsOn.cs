using UnityEngine;
using System.Collections;

public class RouterLightsOn : MonoBehaviour {

	public GameObject routerBlueLightOn;
	public GameObject routerRedLightOn;
	private int flashLoops;



	void Start () {

	}


	
	// Update is called once per frame
	void Update () {
		// flashLoops only rises inside the coroutine, so exactly two flash loops start, over the
		// first two frames.
		if(flashLoops<=1){
			StartCoroutine(Router_Flash_Light ());
		}
	}


	 IEnumerator Router_Flash_Light()
	{
		flashLoops = flashLoops + 1;

		// Each cycle shows red for 0.5 s, then blue for 1 s, until the object is disabled or
		// destroyed.
		while (true) {
			yield return new WaitForSeconds (0.5f);	
			routerBlueLightOn.SetActive (false);
			routerRedLightOn.SetActive (true);
			yield return new WaitForSeconds (0.5f);	
			routerBlueLightOn.SetActive (true);
			routerRedLightOn.SetActive (false);
			yield return new WaitForSeconds (0.5f);	
		}


	}



}
