using UnityEngine;

/// <summary>
/// Requests interstitial ad slot 0 once when the scene loads.
/// </summary>
public class FreeAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
        ConsoliAds.Instance.ShowInterstitial(0);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
