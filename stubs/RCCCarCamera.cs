// Stand-in for the RCC chase camera: each frame puts its object behind and above playerCar.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour
{
	public Transform playerCar;
	public float distance, height;

	void Update()
	{
		if (playerCar != null) transform.position = playerCar.position + new Vector3(0, height, -distance);
	}
}
