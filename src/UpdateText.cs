using UnityEngine;
using UnityEngine.UI;

public class UpdateText : MonoBehaviour {
	public Text speedText;
	public Text timeText;
	private bool firstTime;
	// Use this for initialization
	void Start () {
		firstTime = true;
	}
		
	// Update is called once per frame
	void Update () {
		// The int cast drops the fraction, so 12.9 shows as 12.
		timeText.text = "" + (int)GameManager.Instance.timerTime;

		// Needs a Rigidbody on this object; 4.1 m/s times 3 is 12.3, shown as 13.
		speedText.text = Mathf.Ceil (GetComponent<Rigidbody> ().velocity.magnitude * 3).ToString();

	}

}
