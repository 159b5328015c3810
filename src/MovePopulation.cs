using UnityEngine;

/// <summary>
/// Walks to destPoint over time seconds; reverseAnim then turns round and walks back to the start.
/// </summary>
public class MovePopulation : MonoBehaviour
{
	public GameObject destPoint;

    Vector3 iniPos;
    float currentAngle;
	public float time;
	// Use this for initialization
	void Start ()
    {
		
        animatePopulation();
        currentAngle = gameObject.transform.eulerAngles.y;
       
	}

    void animatePopulation()
    {
        iniPos = gameObject.transform.position;
        iTween.MoveTo(gameObject, iTween.Hash("position", destPoint.transform.position, "time", time, "oncomplete", "reverseAnim"));
    }
    void reverseAnim()
    {
				
        // Turns around by 180 degrees of yaw, then re-captures the current position as the new
        // start.
        currentAngle = currentAngle + 180f;
        gameObject.transform.rotation = Quaternion.Euler(0f, currentAngle, 0f);
        destPoint.transform.position = iniPos;
        animatePopulation();
    }

}
