using UnityEngine;
using UnityEngine.UI;

public class UIAllignemntScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void AllingmentText(){

	}
}
