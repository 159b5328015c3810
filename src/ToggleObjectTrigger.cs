/*
 * Hides this object's renderer on Awake, shows it when a collider enters its trigger, and hides it
 * again when one leaves.
 */
using UnityEngine;

public class ToggleObjectTrigger : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		GetComponent<Renderer>().enabled = false;
	}
	void OnTriggerEnter(){
		GetComponent<Renderer>().enabled = true;
	}

	void OnTriggerExit(){
		GetComponent<Renderer>().enabled = false;
	}
}
