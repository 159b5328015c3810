using System;
using UnityEngine;
using System.Collections;


public class ShakeCar : MonoBehaviour {
	private float shakeTime;
	private float shakeDelay;


	// Use this for initialization
	void Start () {
		shakeTime = Time.time;
		// The int overload excludes the max, giving a whole 5 to 14 seconds of delay.
		shakeDelay = UnityEngine.Random.Range (5, 15);
		GameManager.Instance.isCarShake = true;

		// Shaking starts at once, because isCarShake was just set true.
		StartCoroutine(Shake());
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.Instance.isCarShake == true) {
			// With shakeDelay 8, this window runs from 8 to 18 s after Start, and starts another
			// Shake loop each frame.
			if (Time.time > (shakeTime + (shakeDelay)) && Time.time < (shakeTime + (shakeDelay) + 10)) {
				StartCoroutine(Shake());
				Debug.Log ("Enter in shaking_____________________________________________________");
			} else if (Time.time > (shakeTime + (shakeDelay) + 10)) {
				// The car is left level, facing 180 degrees on Y.
				gameObject.transform.localRotation = Quaternion.Euler (0f, 180f, 0f);
				Debug.Log ("Else Part Execute________________________" + transform.rotation.eulerAngles.z);
				// Clearing the flag ends every Shake loop at its next check.
				GameManager.Instance.isCarShake = false;
			}

		}


	}
	IEnumerator Shake()
	{
		while (GameManager.Instance.isCarShake) {
			Debug.Log ("ExampleMethod....................-");

			gameObject.transform.localRotation = Quaternion.Euler (0f, 180f, 0.5f);
			yield return new WaitForSeconds (0.1f);
			gameObject.transform.localRotation = Quaternion.Euler (0f, 180f, -0.5f);
			yield return new WaitForSeconds (0.1f);
		}
	}
}
