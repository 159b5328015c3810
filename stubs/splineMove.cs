// Stand-in for the Simple Waypoint System's splineMove walker: the scripts only turn it on and off.
using UnityEngine;

public class splineMove : MonoBehaviour { }
