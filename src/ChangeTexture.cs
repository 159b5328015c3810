using UnityEngine;

/// <summary>
/// Replaces the main texture on this renderer's own material instance at start; matNew is not used
/// here.
/// </summary>
public class ChangeTexture : MonoBehaviour {

	//Get the Texture of the tyre
	public Material matNew;
	public Texture texNew;

	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().material.mainTexture = texNew;
	}
}
