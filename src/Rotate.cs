using UnityEngine;

public class Rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		// Turns 4 degrees about local X every frame, so the spin speed follows the frame rate.
		transform.Rotate (4, 0, 0);
	}
}
