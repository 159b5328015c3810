using UnityEngine;
using System.Collections;

/// <summary>
/// Shared game state, kept across scene loads. Instance creates the "GameManager" object on first
/// use; that first creation also opens track 1 on a fresh install.
/// </summary>
public class GameManager : MonoBehaviour {
	static GameManager instance;

	public int currentLevel = 1;
	public int selectedMode = 2;
	public bool countingStatus;
	public bool pauseStatus;
	public bool gameoverStatus;
	public bool startTimer;
	public bool steeringStatus;
	public bool FuelEmpty;
	public bool pauseG;
	public bool winG;
	public bool overG;
	public int selectedRoller;
	public float life;
	public float vanMove;
	public bool activeLevels;
	public int sulphateCounter;
	public int currentCamera;
	public int numBoxes;
	public float timerTime;
	public bool isTheifCaught;
	public bool helpEnable;
	public bool gameFreeMode;
	public int damagePlayer;
	public bool routerLightStatus;
	public bool nextlevel;
	public bool isGameActive;
	public bool left;
	public bool right;
	public int controlls;
	public bool collideWithPort;
	public bool animationCall;
	public bool isCarShake;

	public static GameManager Instance {
		get {
			if (instance == null) {
				GameObject managerObj = new GameObject("GameManager");
				DontDestroyOnLoad(managerObj);
				instance = managerObj.AddComponent<GameManager>();
				if (PlayerPrefs.GetInt("trackcounter", 0) == 0) {
					PlayerPrefs.SetInt("trackcounter", 1);
				}
			}
			return instance;
		}
	}

	/// <summary>
	/// Pulses the target: zoomScale for time seconds, then normalScale for time seconds, times times.
	/// </summary>
	public void ZoomInOutModifier(GameObject target, float time, float zoomScale, float normalScale, int times) {
		StartCoroutine(ZoomInOut(target, time, zoomScale, normalScale, times));
	}

	IEnumerator ZoomInOut(GameObject target, float time, float zoomScale, float normalScale, int times) {
		for (int i = 0; i < times; i++) {
			target.transform.localScale = Vector3.one * zoomScale;
			yield return new WaitForSeconds(time);
			target.transform.localScale = Vector3.one * normalScale;
			yield return new WaitForSeconds(time);
		}
	}
}
