using UnityEngine;

/// <summary>
/// Contact from a collider whose object name contains "Player" is logged and flags the port as reached.
/// </summary>
public class TargetOnTrigger : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	void OnTriggerEnter (Collider c)
		{
				if (c.gameObject.name.Contains("Player"))
				{
						Debug.Log("Car Collides");
						GameManager.Instance.collideWithPort = true;
						
		}
	}
}
