using UnityEngine;

/// <summary>
/// The car player's automatic (steering-wheel) control; Controlls.Switchuser turns it on and off.
/// </summary>
public class WheelRotate : MonoBehaviour {
}
