/*
 * Turns this object toward the directional arrow for the current level on every frame, indexing
 * the array by level minus one.
 */
using UnityEngine;

public class Look : MonoBehaviour {
    public GameObject[] directionalArrow;
	// Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Level 1 uses element 0, so the array needs an entry for every level the game manager can
        // report.
        gameObject.transform.LookAt(directionalArrow[GameManager.Instance.currentLevel-1].transform);
    }

    /// <summary>
    /// Handles only levels 1 to 6, with the same result as Update for those; any other level leaves
    /// the rotation unchanged.
    /// </summary>
    void Arrow_Direction_Method()
    {
        if (GameManager.Instance.currentLevel == 1)
        {   
            gameObject.transform.LookAt(directionalArrow[0].transform);
        }
        if (GameManager.Instance.currentLevel == 2)
        {
            gameObject.transform.LookAt(directionalArrow[1].transform);
        }
        if (GameManager.Instance.currentLevel == 3)
        {
            gameObject.transform.LookAt(directionalArrow[2].transform);
        }
        if (GameManager.Instance.currentLevel == 4)
        {
            gameObject.transform.LookAt(directionalArrow[3].transform);
        }
        if (GameManager.Instance.currentLevel == 5)
        {
            gameObject.transform.LookAt(directionalArrow[4].transform);
        }
        if (GameManager.Instance.currentLevel == 6)
        {
            gameObject.transform.LookAt(directionalArrow[5].transform);
        }
    }

}
