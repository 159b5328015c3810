using UnityEngine;

/// <summary>
/// On the prison and police figures: the player reaching a figure hands control back (Controlls
/// reads and clears activePlayer).
/// </summary>
public class Detect_Prison_Police_Collision : MonoBehaviour {
	public static bool activePlayer;

	void OnTriggerEnter (Collider c) {
		if (c.gameObject.name.Contains("Player")) {
			activePlayer = true;
		}
	}
}
