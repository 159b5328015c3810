/*
 * Finds four map pins by name at start. On the first frame where the game manager reports level 1,
 * it asks the manager once to run ZoomInOutModifier on the bank pin, and the isFirtTime flag stops
 * later frames from repeating that call.
 */
using UnityEngine;


public class LevelPins : MonoBehaviour {
	
    GameObject bankPin;
    GameObject mallPin;
    GameObject parkPin;
    GameObject policeStationPin;
    bool isFirtTime;

    // Use this for initialization 
    void Start () {
        bankPin = GameObject.Find("BankPin");
        mallPin = GameObject.Find("MallPin");
        parkPin = GameObject.Find("ParkPin");
        policeStationPin=GameObject.Find("PoliceStationPin");
        isFirtTime = true;

    }
	
	// Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.currentLevel == 1 && isFirtTime)
        {
            GameManager.Instance.ZoomInOutModifier(bankPin, 0.5f, 40f, 1f, 40);
            isFirtTime = false;
        }
        
	}
}
