using UnityEngine;

/// <summary>
/// Only logs contact from colliders whose object name contains "Player".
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
				if (c.GetComponent<Collider>().gameObject.name.Contains("Player"))
				{
						Debug.Log("Car Collides");
						
		}
	}
}
