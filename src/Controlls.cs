/*
 * Runs one gameplay scene of a vehicle game. Start finds scene objects by name, picks the player
 * vehicle and spawn point from GameManager.Instance.currentLevel, sets the fuel timer and status
 * flags, then plays level-specific intro sequences. Update polls shared flags each frame: a win
 * flag on Temp, player damage and the fuel timer. In mode 2 it also checks whether both wheels sit
 * inside the DryPort collider, which ends the level through either a progress bar or a cutscene
 * that leads to gameWin. Button handlers set input flags guarded by isGamePaused, and pause, win
 * and game over all go through showDialog, which freezes Time.timeScale.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controlls : MonoBehaviour {
	//Private Variables
	private GameObject accel;
	private GameObject brake;
	private GameObject speedoMetter;
	private GameObject steering;
	private GameObject map;
	private GameObject setting ;
	private GameObject levelFuel;
	private GameObject transmission;
	private GameObject dryport;
	private GameObject paddle; //To control Live of the car(truck)
	private GameObject speedText;
	/// <summary>
	/// Set true while the accelerate, brake or reverse button is held and false on release;
	/// isDriveEnabled true means forward gear.
	/// </summary>
	public bool isAccelEnabled;
	public bool isBreakEnabled;
	public bool isDriveEnabled;
	public GameObject[] cameraArray;
	public static bool executeOneTime = true;
	/// <summary>
	/// Switches between 1 and 2 in settingDialog; Start sets it to 1.
	/// </summary>
	private int showSettings;
	private GameObject dialogBox;
	
	private GameObject gameOverText;
	private GameObject winText;
	private GameObject pauseText;
	private GameObject nextLevelBtn;
	private GameObject resumeBtnObj;
	private GameObject gameStop;
	
	private GameObject frontWheel;
	private GameObject rearWheel;
	private GameObject helpScreen;
	private GameObject level;
	private GameObject Car1onTrailer;
	private GameObject Car2onTrailer;
	private GameObject timerObject;
	private GameObject ManaulControlls;
	/// <summary>
	/// Set while the vehicle is held still for a cutscene, a fuel run-out or parking; cleared by
	/// spotOk and buyFuelFree.
	/// </summary>
	private bool speedZero;
	private float initialTime;
	private float saveInitialTime;
	/// <summary>
	/// Remaining fuel time in seconds, counted down in Update and copied into
	/// GameManager.Instance.timerTime; it also decides the star count on a win.
	/// </summary>
	private float lapTime;
	/// <summary>
	/// Latches once the timer falls below 30 so the low-fuel sound starts only once.
	/// </summary>
	private bool isFuelReserve;
	/// <summary>
	/// Holds "gameover", "win" or "pause"; showDialog picks its panels from it, and replayBtn uses
	/// "win" to undo the level increment.
	/// </summary>
	private string gameStatus;
	public GameObject mainCamera;
	private GameObject PlayerObj;
	
	private GameObject IceBlock;
	
	private GameObject IceBlockOnVeh;
	private GameObject rollerOne;
	
	private GameObject Forward ;
	private GameObject Reverse;
	
	/// <summary>
	/// Always ends up equal to currentLevel; it scales life and vanMove down on later levels.
	/// </summary>
	private float  levelDivisor;
	private  GameObject animationObj;
	/// <summary>
	/// Latches after the first parking detection so activeLevel, which is started every frame, runs
	/// its ending only once.
	/// </summary>
	private bool checkDryPort;
	
	public GameObject mapCamera;                                                                                                      /// Map Camera Object
	private GameObject alarmOnBtn;                                                                                                     /// Alarm On Button
	private GameObject alarmOffBtn;                                                                                                    /// Alarm Off Button
	
	public GameObject playerTruckObj;      /// Player Truck Object
	public GameObject carPlayerObj;       /// Player Car Object
	public GameObject carBunkerPlayerObj;   /// Player CarBunker Object
	public GameObject busPlayerObj;   /// Player Bus Object
	public GameObject[] carParkingArry;                                                                                               ///Car Parking Array
	public GameObject[] loadNextLevelArry;                                                                                            ///Load Next Level Array
	
	private bool moving;
	private bool routerLightStatus;
	public GameObject[] routerLights;                                                                                              //light Array
	public GameObject[] prison_And_Police_Array;                                                                                    ///Prison Police Prisoner Array
	public GameObject[] storyBoardArry;                                                                                               ///StoryBoard Array
	public GameObject animationCamera;                                                                                                ///Aniamtion Camera
	public GameObject fireFlame;
	public GameObject SmokeParticles;
	public GameObject busFalme;
	public GameObject busSmoke;
	public GameObject[] starObjArry;
	
	/// <summary>
	/// Running sum of bar widths added by Level_Complete_Bar_Method; the bar stops growing once the
	/// sum reaches 18.
	/// </summary>
	private float statusBarValue;
	//Bar Animation Related Class objects and Class Variables

	public GameObject levelCompleteBarObj;
	/// <summary>
	/// True while the completion bar fills; the grow coroutine exits, and the shrink coroutine
	/// acts, only when it is false.
	/// </summary>
	private bool barStatus;
			
	public GameObject[] directionalArrowArry;
	/// Control the parkingCars onLevels
	public void DisableGameObject(GameObject ObjToDisable)
	{
		ObjToDisable.SetActive(false);
	}
	
	public void EnableGameObject(GameObject ObjToEnable)
	{
		ObjToEnable.SetActive(true);
	}
	
	/// <summary>
	/// Hides every parking prop; CarParking_AccordingToLevels later shows the one for the current
	/// level.
	/// </summary>
	public void Car_Parking_Off_On_Start()
	{
		for(int i=0;i<carParkingArry.Length;i++)
		{
			carParkingArry[i].SetActive(false);
		}
		
	}
	
	
	public void CarParking_AccordingToLevels()
	{
		// Activates only the entry at index currentLevel-1, so level 3 shows carParkingArry[2]; a
		// level outside 1..Length leaves them all hidden.
		for(int i=0;i<carParkingArry.Length;i++)
		{
			if(i==GameManager.Instance.currentLevel-1)
			{
				carParkingArry[i].SetActive(true);
			}
			else
			{
				carParkingArry[i].SetActive(false);
			}
		}
	}
	/// Control loadNextLevel onLevels
	
	public void LevelLoading_Method()
	{
		// Same rule as the parking props: only index currentLevel-1 is active.
		for(int i=0;i<=loadNextLevelArry.Length-1;i++)
		{
		
			if(GameManager.Instance.currentLevel==i+1)
			{
             loadNextLevelArry[i].SetActive(true);         
			}
			else
			{
			 loadNextLevelArry[i].SetActive(false);			
			}
		}
	}
	/// Enable the VehicleScript to control the vehicles
	public void EnableChecks_ToControls_TheCars()
	{
		// Sets the same four flags that Start leaves at its end: counting and timer on, not
		// paused, not over.
		GameManager.Instance.countingStatus=true;
		GameManager.Instance.pauseStatus=false;
		GameManager.Instance.gameoverStatus=false;
		GameManager.Instance.startTimer=true;
	}
	
	public void MyCameraSetting(float localCameraDistance,float localCameraheight)
	{
		// Needs the object named Camera to be active, since GameObject.Find skips inactive
		// objects, and the main camera is hidden during the level 8 and 9 cutscenes.
		GameObject.Find("Camera").GetComponent<RCCCarCamera>().distance=localCameraDistance; 
		GameObject.Find("Camera").GetComponent<RCCCarCamera>().height=localCameraheight;
	}
	
	public void Awake()
	{
	}
	
	
	
	public void StoryBoard_Method()
	{
	}
		
	/// <summary>
	/// Unity starts this as a coroutine. All setup up to the level 8 branch runs in the first
	/// frame; the yields only delay the level 8 and 9 intros, the storyboard and the level 5
	/// animation that follows it.
	/// </summary>
	public IEnumerator Start() 
	{
		GameObject.Find("NeedAssistanceSound").GetComponent<AudioSource>().Play();
		#region LevelCompleteBarConfig
		// The completion bar stays hidden until parking at the dry port shows it.
		levelCompleteBarObj.SetActive(false);
		barStatus=false;
		#endregion LevelCompleteBarConfig
		#region StoryBoard Method
		StoryBoard_Method();
		busFalme.SetActive(false);
		busSmoke.SetActive(false);
		fireFlame.SetActive(false);
		SmokeParticles.SetActive(false);
		carBunkerPlayerObj.SetActive(false);
		// The bus is the default vehicle; levels 7 and 10 switch to the car bunker, and level 4
		// hides both.
		busPlayerObj.SetActive(true);
		#endregion StoryBoard Method
		animationCamera.SetActive(false);
		routerLightStatus=false;
		routerLights[0].SetActive(false);
		routerLights[1].SetActive(false);
		#region CarBunker To Selected For Running
		if(GameManager.Instance.currentLevel==7||GameManager.Instance.currentLevel==10)
		{
			carBunkerPlayerObj.SetActive(true);
			busPlayerObj.SetActive(false);
			if(GameManager.Instance.currentLevel==10)
			{
				// Level 10 also moves the bunker to its own start position.
				carBunkerPlayerObj.transform.position=new Vector3(164.0f,0.999f,412.0f);
			}
		}
		#endregion CarBunker To Selected For Running
		#region Train Selected For Acid Leak
		if(GameManager.Instance.currentLevel==4)
		{
			carBunkerPlayerObj.SetActive(false);
			busPlayerObj.SetActive(false);
		}
		#endregion
		#region Add For Demonstration Purpose
		if(GameManager.Instance.currentLevel==6)
		{
			busPlayerObj.transform.position=new Vector3(1095.0f,1.0f,360.0f);
			busPlayerObj.transform.rotation=Quaternion.Euler(0,180.0f,0);
		}
		#endregion
		// These objects must be found before they are deactivated, because GameObject.Find does
		// not return inactive objects; the same holds for the tutorial prompts found below.
		alarmOnBtn=GameObject.Find("PoliceAlarmOn");
		alarmOffBtn=GameObject.Find("PoliceAlarmOFF");
		
		alarmOnBtn.SetActive(false);
		alarmOffBtn.SetActive(true);
		moving=false;
		GameManager.Instance.steeringStatus=true;
		TruckColor();//Initialise Truck color
		checkDryPort=false;
		Car_Parking_Off_On_Start();
		accel = GameObject.Find("ToturialAcc");
		brake = GameObject.Find("ToturialBrake");
		speedoMetter = GameObject.Find("ToturialSpeedo");
		steering = GameObject.Find("ToturialSteering");
		setting = GameObject.Find("ToturialSetting");
		transmission = GameObject.Find("ToturialTransmision");
		//Toturial Turned off
		accel.SetActive(false);
		brake.SetActive(false);
		speedoMetter.SetActive(false);
		steering.SetActive(false);
		setting.SetActive(false);
		transmission.SetActive(false);
		// Shows the prompts one by one, on level 1 only.
		StartCoroutine(toturialActive());
		speedZero = false;
		GameManager.Instance.FuelEmpty = false; // Used to record Fuel status.
		GameManager.Instance.pauseG = false; // used to record Pause button status.
		GameManager.Instance.winG = false; // used to record done status.
		GameManager.Instance.overG = false;  // use to record game over status.
		
		paddle = GameObject.Find("Paddle"); // energy of the truck
		speedText = GameObject.Find("SpeedMeter");
		
		Forward = GameObject.Find("Forward");
		Reverse = GameObject.Find("BackWord");
		
		// Play starts in forward gear, so only the Forward indicator is visible.
		Reverse.SetActive(false);
		
		//Car Roller..
		
		rollerOne = GameObject.Find("MC fbx1");
		
		if(GameManager.Instance.selectedRoller ==1){
		}
		
		
		// Every branch yields currentLevel itself. For example, level 4 gives life 230/4 = 57.5
		// and vanMove 2/4 = 0.5.
		if(GameManager.Instance.currentLevel == 1)
			levelDivisor =1f;
		else if(GameManager.Instance.currentLevel == 2)
			levelDivisor = 2f;
		else if(GameManager.Instance.currentLevel == 3)
			levelDivisor = 3f;
		else if(GameManager.Instance.currentLevel == 4)
			levelDivisor = 4f;
		else if(GameManager.Instance.currentLevel == 5)
			levelDivisor = 5f;
		else if(GameManager.Instance.currentLevel == 6)
			levelDivisor = 6f;
		else
			levelDivisor = GameManager.Instance.currentLevel;
		
		GameManager.Instance.life = 230f/levelDivisor; // for game purpose
		GameManager.Instance.vanMove = 2f/levelDivisor;
		 
		showSettings = 1;
		GameManager.Instance.activeLevels = false; // to enable the next level.
		GameManager.Instance.sulphateCounter =0;  // To control the no. of Sullphates Present thtat the truck take 
		Time.timeScale = 1.0f; // normal game speed..
		
		isAccelEnabled = false;// when accelorator (vehicle speedup)
		isBreakEnabled = false; // when brake of the vehicle
		isDriveEnabled = true; // to check the vehicle move Reverse or forward.
		
		AudioListener.pause = false; // able the audio
		
		// Index 0 means the next SetCurrentCamera press selects cameraArray[0].
		GameManager.Instance.currentCamera = 0;
		GameManager.Instance.numBoxes = 0;  // number of boxes of the Luginess to load.
		
		dialogBox = GameObject.Find("DialogBox");
		
		
		gameOverText = GameObject.Find("GameOverText");
		resumeBtnObj = GameObject.Find("ResumeBtn");
		winText = GameObject.Find("WinText");
		pauseText = GameObject.Find("PauseText");
		frontWheel = GameObject.Find("WheelFL");
		ManaulControlls = GameObject.Find("Manual");
		rearWheel = GameObject.Find("WheelRR");
		nextLevelBtn = GameObject.Find("NextButton");
		helpScreen = GameObject.Find("HelpScreen");
		timerObject = GameObject.Find("TimerTxt");
		mainCamera = GameObject.Find("Camera");
		
		PlayerObj = GameObject.Find("CarPlayer");
	
		
		ManaulControlls.SetActive(false);
		
		// lapTime and timerTime both start at 220 seconds; Update keeps timerTime in step with
		// lapTime.
		lapTime =220; // Timer for the trucks ( it includes the back door time ).
		GameManager.Instance.timerTime = 220;
		isFuelReserve = false;
		// Parks the dialog panel off screen; showDialog moves it to x 0.
		dialogBox.transform.localPosition = new Vector3(-890,0,6f);
		
		
		// Play starts paused with the timer stopped, but the unconditional block below turns
		// everything back on, so the game runs whether or not helpEnable is set.
		GameManager.Instance.countingStatus=false;
		GameManager.Instance.pauseStatus=true;
		GameManager.Instance.gameoverStatus=false;
		GameManager.Instance.startTimer=false;
		GameManager.Instance.isTheifCaught=false; // This Is For Check Hander
		
		
		if(GameManager.Instance.helpEnable)
		{
		}
		else
		{
			// helpEnable only decides whether the saved start time is recorded here; the running
			// flags end up set in either case.
			initialTime = Time.timeSinceLevelLoad;
			saveInitialTime = Time.timeSinceLevelLoad;
			
			GameManager.Instance.countingStatus=true;
			GameManager.Instance.pauseStatus=false;
			GameManager.Instance.gameoverStatus=false;
			GameManager.Instance.startTimer=true;
			
			NotificationEnabler();
			
		}
		
		GameManager.Instance.countingStatus=true;
		GameManager.Instance.pauseStatus=false;
		GameManager.Instance.gameoverStatus=false;
		GameManager.Instance.startTimer=true;
		initialTime = Time.timeSinceLevelLoad;
		// Shows the next-level trigger for this level; free mode then hides it again, along with
		// the three direction arrows.
		LevelLoading_Method();
		if(GameManager.Instance.gameFreeMode==true)
		{
			for(int i=0;i<=loadNextLevelArry.Length-1;i++)
			{
				loadNextLevelArry[i].SetActive(false); 
			}
			directionalArrowArry[0].SetActive(false);
			directionalArrowArry[1].SetActive(false);
			directionalArrowArry[2].SetActive(false);
		}
		// Level 8 intro: steering is frozen and the bus is shown from the cutscene camera. The
		// fire effects light after 4 and 5 seconds, then control returns through spotOk.
		if(GameManager.Instance.currentLevel==8)
		{
			speedText.SetActive(false);
			paddle.SetActive(false);
			GameManager.Instance.startTimer=true;
			GameManager.Instance.pauseStatus=false;
			speedZero =true;
			GameManager.Instance.steeringStatus=false;
			AudioListener.pause=false;
			animationCamera.SetActive(true);
			mainCamera.SetActive(false);
			busPlayerObj.gameObject.transform.position=new Vector3(1064.0f, 1.0f, -81.0f);
			busPlayerObj.gameObject.transform.rotation=Quaternion.Euler(0,223.0f,0);
			animationCamera.gameObject.transform.position=new Vector3(1073.0f, 6.0f, -108.0f);
			animationCamera.gameObject.transform.rotation=Quaternion.Euler(8,353.0f,0);
			yield return new WaitForSeconds (4.0f);
			fireFlame.SetActive(true);
			yield return new WaitForSeconds (1.0f);
			SmokeParticles.SetActive(true);
			busFalme.SetActive(true);
			busSmoke.SetActive(true);
			animationCamera.SetActive(false);
			mainCamera.SetActive(true);
			spotOk();
		GameManager.Instance.steeringStatus=true;
		}
		// Level 9 intro: figures 7 and 8 start along their splines one second apart and are shown
		// from the cutscene camera for about 9.5 seconds. Then the main camera and controls are
		// restored, so the array needs at least nine entries.
		if(GameManager.Instance.currentLevel==9)
		{
			speedText.SetActive(false);
			paddle.SetActive(false);
			GameManager.Instance.startTimer=true;
			GameManager.Instance.pauseStatus=false;
			speedZero =true;
			GameManager.Instance.steeringStatus=false;
			AudioListener.pause=false;
			animationCamera.gameObject.transform.position=new Vector3(965.3f, 3.8f, 298.1f);
			animationCamera.gameObject.transform.rotation=Quaternion.Euler(8,142.8f,0);
			prison_And_Police_Array[7].GetComponent<splineMove>().enabled=true;
			prison_And_Police_Array[7].GetComponent<Animation>().Play("run soldier");
			yield return new WaitForSeconds(1.0f);
			prison_And_Police_Array[8].GetComponent<splineMove>().enabled=true;
			prison_And_Police_Array[8].GetComponent<Animation>().Play("run soldier");
			animationCamera.SetActive(true);
			mainCamera.SetActive(false);
			yield return new WaitForSeconds(9.5f);
			prison_And_Police_Array[7].GetComponent<Animation>().Play("idle soldier");
			yield return new WaitForSeconds(1.0f);
			prison_And_Police_Array[8].GetComponent<Animation>().Play("idle soldier");
			animationCamera.SetActive(false);
			spotOk();
			GameManager.Instance.steeringStatus=true;
			mainCamera.SetActive(true);
			yield return new WaitForSeconds(1.0f);
			prison_And_Police_Array[7].GetComponent<Animation>().Stop();
			prison_And_Police_Array[8].GetComponent<Animation>().Stop();
		}
		if(GameManager.Instance.gameFreeMode==false)
		{
			// Outside free mode the storyboard at index currentLevel-1 shows for two seconds,
			// after any level 8 or 9 intro has finished.
			storyBoardArry[GameManager.Instance.currentLevel-1].SetActive(true);
			yield return new WaitForSeconds(2.0f);
			storyBoardArry[GameManager.Instance.currentLevel-1].SetActive(false);
		}
		// On level 5 every figure starts its firing animation once the storyboard is gone.
		if(GameManager.Instance.currentLevel==5)
		{
			foreach(GameObject figure in prison_And_Police_Array)
			{
				figure.GetComponent<Animation>().Play("Fire");	
			}
		}
	}
	
		
	public IEnumerator toturialActive() 
	{
		// The prompts appear two seconds after start, then 0.2 seconds apart. AccelDown,
		// ReverseDown and settingDialog hide them again.
		if(GameManager.Instance.currentLevel == 1)
		{
		yield return new WaitForSeconds (2); 
		accel.SetActive(true);
		yield return new WaitForSeconds (.2f); 
		brake.SetActive(true);
		yield return new WaitForSeconds (.2f); 
		speedoMetter.SetActive(true);
		yield return new WaitForSeconds (.2f); 
		steering.SetActive(true);
		yield return new WaitForSeconds (.2f);
		setting.SetActive(true);
		yield return new WaitForSeconds (.2f);
		transmission.SetActive(true);
		
		}
	}
	
	public void NotificationEnabler()
	{
	}
	
	
	
	public void Update() 
	{
	// Temp.youWin is reset after use, so the bar is shown once each time the flag is raised.
	if(Temp.youWin)
	{
		Debug.Log("win Method in Update");
		levelCompleteBarObj.SetActive(true);
		Temp.youWin=false;
		GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();
	}
	// Five or more damage points end the game; resetting the counter keeps gameOver from running
	// again on every frame.
	if(GameManager.Instance.damagePlayer>=5)
	{
		gameOver();
		GameManager.Instance.damagePlayer =0;
		GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();
	}
	TruckActive_Method();
	//lollipop controls 
	if(GameManager.Instance.selectedMode==2 )
	{
	// A new activeLevel coroutine starts every frame in mode 2. It returns at once unless both
	// wheels are in the dry port, and checkDryPort stops it from repeating afterwards.
	StartCoroutine(activeLevel());
	}
	// The fuel-out check runs in every mode and is latched by FuelEmpty, so it fires once. It
	// freezes time and moves the run-out panel on screen; that panel's choices lead to buyFuelFree
	// or SkipBuyFuel.
	if(GameManager.Instance.timerTime <1 && !GameManager.Instance.FuelEmpty){
			speedZero =true;
			GameManager.Instance.FuelEmpty = true;
			GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();
			speedText.SetActive(false);
			Debug.Log("Fuel RunOut................");
        	GameObject.Find("FuelRunout").transform.localPosition = new Vector3(0.52f,0.08f,6f);
			GameManager.Instance.pauseStatus=true;
			Time.timeScale = 0.0f;
		}
		else if(GameManager.Instance.startTimer==true && !GameManager.Instance.pauseStatus && GameManager.Instance.selectedMode==2 ){
			// In free mode lapTime stays fixed, so the timer does not count down.
			if(GameManager.Instance.gameFreeMode == false)
			{
			 	lapTime-=Time.deltaTime;	
			}
			GameManager.Instance.timerTime = lapTime;
		// Below 30 seconds the low-fuel sound starts once; buyFuelFree does not clear
		// isFuelReserve, so the sound does not replay after a refill.
		if(GameManager.Instance.timerTime<30 && !isFuelReserve){
				isFuelReserve = true;
				GameObject.Find("FuelSound").GetComponent<AudioSource>().Play();
			}
		}
		if(speedZero == true)
		{
		}
		
	}
	
	public IEnumerator activeLevel()
	{
		
	if(!GameManager.Instance.isTheifCaught && GameManager.Instance.countingStatus==true && !checkDryPort){
			// Parking counts only when both the front-left and rear-right wheel positions lie
			// inside the axis-aligned bounds of the DryPort collider, so a vehicle that is half
			// inside does not count.
			if (GameObject.Find("DryPort").GetComponent<Collider>().bounds.Contains(frontWheel.transform.position)){
				if(GameObject.Find("DryPort").GetComponent<Collider>().bounds.Contains(rearWheel.transform.position)){
					// Latched first so that coroutines started on later frames skip this block.
					checkDryPort=true;
					AudioListener.pause=true;
					speedZero =true;
					paddle.SetActive(false);
					speedText.SetActive(false);
					CarParking_AccordingToLevels();
					//Stop the train Barrier
					GameObject.Find("barreer").SetActive(false);
					// Levels 3, 4 and 6 to 10 show the growing completion bar. Levels 1, 2 and 5
					// instead switch to the cutscene camera and run the prison and police
					// sequence, which on level 5 ends in gameWin.
					if(GameManager.Instance.currentLevel==3 || GameManager.Instance.currentLevel==4 ||GameManager.Instance.currentLevel==6 || GameManager.Instance.currentLevel==7||GameManager.Instance.currentLevel==8 || GameManager.Instance.currentLevel==9 ||GameManager.Instance.currentLevel==10)
					{
						barStatus=true;
						StartCoroutine(Level_Complete_Bar_Method());
						levelCompleteBarObj.SetActive(true);
						Debug.Log("Value of StatusBar____________________________________"+statusBarValue);
					}
					else
					{
						mainCamera.SetActive(false);
						animationCamera.SetActive(true);
						AnimationCamera_Position();
						yield return new WaitForSeconds(1.0f);
						StartCoroutine(ActivePrisonPolice_WayPointScript());
						yield return new WaitForSeconds(1.0f);
					}
					// Both endings stop steering and the fuel timer. With startTimer false, Update
					// no longer counts lapTime down, which fixes the star rating.
					GameManager.Instance.steeringStatus=false;
					GameManager.Instance.startTimer=false;
					yield return new WaitForSeconds(0.8f);	
					if(GameManager.Instance.currentCamera==2)
					{
					}
				}
			}
		}
	}
	
	public	IEnumerator ActivePrisonPolice_WayPointScript()
	{
		//play animation for bandits
					 foreach(GameObject prisonrObj in prison_And_Police_Array){
						 Debug.Log("Prisoner_________"+prisonrObj.gameObject.name);
						if(GameManager.Instance.currentLevel==5)
						{
						prison_And_Police_Array[16].SetActive(true);
						prison_And_Police_Array[16].GetComponent<Animation>().Play( "run soldier");
						prison_And_Police_Array[16].GetComponent<splineMove>().enabled=true;
						prison_And_Police_Array[17].SetActive(true);
						prison_And_Police_Array[17].GetComponent<Animation>().Play( "run soldier");
						prison_And_Police_Array[17].GetComponent<splineMove>().enabled=true;
						Debug.Log("Enter in Level Four animation______________________");
						break;
						}
						prisonrObj.GetComponent<Animation>().Play( "walk solldier");
						prisonrObj.GetComponent<splineMove>().enabled=true;
					 }
					 // The level 5 sequence takes about 23 seconds of scaled time: figures 16 and
					 // 17 turn and fire, figures 4, 5, 6 and 18 play death one after another, and
					 // then gameWin ends the level.
					 if(GameManager.Instance.currentLevel==5)
					 {
						yield return new WaitForSeconds(5.0f);
						prison_And_Police_Array[16].GetComponent<Animation>().Play( "Fire");
						prison_And_Police_Array[16].transform.rotation=Quaternion.Euler(0,180,0);
						yield return new WaitForSeconds(0.5f);
						prison_And_Police_Array[17].GetComponent<Animation>().Play( "Fire");
						prison_And_Police_Array[17].transform.rotation=Quaternion.Euler(0,180,0);
						yield return new WaitForSeconds(10.0f); 
						prison_And_Police_Array[4].GetComponent<Animation>().Play("death");
						yield return new WaitForSeconds(.8f);
						prison_And_Police_Array[4].GetComponent<Animation>().Stop();
						yield return new WaitForSeconds(1.0f);
						prison_And_Police_Array[5].GetComponent<Animation>().Play("death");
						yield return new WaitForSeconds(.8f);
						prison_And_Police_Array[5].GetComponent<Animation>().Stop();
						yield return new WaitForSeconds(1.0f);
						prison_And_Police_Array[6].GetComponent<Animation>().Play("death");
						yield return new WaitForSeconds(.8f);
						prison_And_Police_Array[6].GetComponent<Animation>().Stop();
						yield return new WaitForSeconds(1.0f);
						prison_And_Police_Array[18].GetComponent<Animation>().Play("death");
						yield return new WaitForSeconds(.8f);
						prison_And_Police_Array[18].GetComponent<Animation>().Stop();
					 	yield return new WaitForSeconds(1.0f);
						gameWin();
					 }
	}
	
	
	
	public void AnimationCamera_Position()
	{
		// Only levels 1, 2 and 5 get a cutscene position, matching the levels that take the
		// cutscene branch in activeLevel.
		if(GameManager.Instance.currentLevel==1)
		{
			animationCamera.transform.position=new Vector3(650.0f,6.36f,734.5f);
			animationCamera.transform.rotation=Quaternion.Euler(0,99.0f,0);
		}
		else if(GameManager.Instance.currentLevel==2)
		{
			animationCamera.transform.position=new Vector3(1116.0f,6.0f,33.0f);
			animationCamera.transform.rotation=Quaternion.Euler(0,348.5f,0);
			
		}
		else if(GameManager.Instance.currentLevel==5)
		{
			animationCamera.transform.position=new Vector3(822.0f,5.0f,339.0f);
			animationCamera.transform.rotation=Quaternion.Euler(22.6f,203.7f,0);
		}
		
	}
	public void TruckActive_Method()
	{
		// Polls a static flag on Detect_Prison_Police_Collision and clears it, returning from the
		// cutscene camera to the main camera and restoring controls once per raise.
		if(Detect_Prison_Police_Collision.activePlayer==true)
			{
				Detect_Prison_Police_Collision.activePlayer=false;
				GameManager.Instance.steeringStatus=true;
				mainCamera.SetActive(true);
				spotOk();
				mainCamera.SetActive(true);
				animationCamera.SetActive(false);
			}
	}
	
	public void spotOk() 
	{
	// Undoes the frozen state used by cutscenes and parking: it shows the speed and energy UI,
	// restarts the timer and unpauses the flag and the audio, but leaves Time.timeScale alone.
	speedText.SetActive(true);
	paddle.SetActive(true);
	GameManager.Instance.startTimer=true;
	GameManager.Instance.pauseStatus=false;
	speedZero =false;
	AudioListener.pause=false;
	}
	
	public void pauseButton() 
	{
		// This runs only when the game is neither paused nor over, so the toggle always sets
		// pauseStatus to true; resumeBtn is the way back.
		if(!isGamePaused())
		{
			Debug.Log ("In**********************************");
			GameManager.Instance.pauseStatus = !GameManager.Instance.pauseStatus;
			
			 pauseGame();
			
			
		}
	}
	
	
	public void AlarmOffUp()
	{
	// Starts the looping siren and swaps the button pair so only the matching one shows; both
	// alarm handlers write the local and the GameManager light flags together.
	if(!isGamePaused())
	{
		GameManager.Instance.routerLightStatus=true;
		GameObject.Find("SirenSound").GetComponent<AudioSource>().Play();
		GameObject.Find("SirenSound").GetComponent<AudioSource>().loop=true;
		routerLightStatus=true;
		alarmOnBtn.SetActive(true);
		alarmOffBtn.SetActive(false);
		if(routerLightStatus==true)
		{
		}
	}
	}
	
	
	public void AlarmOnUp()
	{
	if(!isGamePaused())
	{
		GameObject.Find("SirenSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("SirenSound").GetComponent<AudioSource>().loop=false;
		GameManager.Instance.routerLightStatus=false;
		routerLightStatus=false;
		alarmOnBtn.SetActive(false);
		alarmOffBtn.SetActive(true);
	}
	}
	
	public void Router_Flash_Light()
	{
	}
	
	public void ReverseDown() 
	{
		// Reverse is acceleration with the gear flag cleared. Releasing it clears acceleration but
		// leaves the gear in reverse until DriveForward flips it.
		if(!isGamePaused())
		{
			accel.SetActive(false);
			brake.SetActive(false);
			speedoMetter.SetActive(false);
			steering.SetActive(false);
			setting.SetActive(false);
			transmission.SetActive(false);
			moving = true;
		
			isDriveEnabled =false;
			isAccelEnabled =true;
		}
	}
	
	public void ReverseUp() 
	{
		if(!isGamePaused())
		{
			moving = false;
			isAccelEnabled =false;
		}
	}
	
	public void AccelDown() 
	{
	// The tutorial prompts are hidden even while paused; only the accelerate flag is gated.
	accel.SetActive(false);
	brake.SetActive(false);
	speedoMetter.SetActive(false);
	steering.SetActive(false);
	setting.SetActive(false);
	transmission.SetActive(false);
		
		if(!isGamePaused())
			isAccelEnabled =true;
	}
	
	public void AccelUp() 
	{
		if(!isGamePaused())
			isAccelEnabled =false;
	}
	
	public void BreakDown() 
	{
		if(!isGamePaused())
		isBreakEnabled = true;
	}
	
	public void BreakUp() 
	{
		if(!isGamePaused())
		isBreakEnabled = false;
	}
	
	public void DriveForward() 
	{
		if(!isGamePaused())
		{
		 // Flips the gear and shows the indicator that matches it, where true is forward.
		 isDriveEnabled =!isDriveEnabled;
		 
			if(isDriveEnabled)
				{
				   Reverse.SetActive(false);
				   Forward.SetActive(true);
				}
			else
				{
					Forward.SetActive(false);
					Reverse.SetActive(true);
				}
		}
	}
	
	
	public void SetCurrentCamera() 
	{
		if(!isGamePaused())
		{
			// Presses cycle the counter through 1, 2 and 3, enabling cameraArray[0], [1] and [2]
			// in turn. On 3 it wraps to 0, so the next press returns to cameraArray[0]; at least
			// three cameras are needed.
			GameManager.Instance.currentCamera ++;
			if(GameManager.Instance.currentCamera ==1){
			  cameraArray[0].GetComponent<Camera>().enabled = true;
			  cameraArray[1].GetComponent<Camera>().enabled = false;
			  cameraArray[2].GetComponent<Camera>().enabled = false;
			 
			  
			}else if(GameManager.Instance.currentCamera == 2){
			  cameraArray[0].GetComponent<Camera>().enabled = false;
			  cameraArray[1].GetComponent<Camera>().enabled = true;
			  cameraArray[2].GetComponent<Camera>().enabled = false;
			  
			}else if(GameManager.Instance.currentCamera == 3){
			  cameraArray[0].GetComponent<Camera>().enabled = false;
			  cameraArray[1].GetComponent<Camera>().enabled = false;
			  cameraArray[2].GetComponent<Camera>().enabled = true;
			  GameManager.Instance.currentCamera =0;
			}
		
		}
	}
	
	
	public void DriveBack() 
	{
	 // Sets reverse without updating the Forward and Reverse indicators and without the pause
	 // check.
	 isDriveEnabled =false;
	}
	
	public void gameOver()
	{
		// Stops the timer and counting and flags game over, which makes isGamePaused block input.
		// The dialog it then shows freezes time.
		GameManager.Instance.overG = true;
		GameManager.Instance.isTheifCaught=false;
		GameManager.Instance.startTimer=false;
		GameManager.Instance.gameoverStatus=true;
		GameManager.Instance.countingStatus=false;
		gameStatus = "gameover";
		GameObject.Find("GameOverSound").GetComponent<AudioSource>().Play();
		showDialog();
		
	}
	
	
	public void gameWin()
	{GameManager.Instance.winG = true;
	levelCompleteBarObj.SetActive(false);
	GameManager.Instance.pauseStatus=true;
	gameStatus = "win";
		GameObject.Find("SirenSound").GetComponent<AudioSource>().Stop();
		GameObject.Find("WinSound").GetComponent<AudioSource>().Play();
		showDialog();
     GameManager.Instance.currentLevel++;
		int levelCounter = PlayerPrefs.GetInt("trackcounter",0);
		if(levelCounter<10 && GameManager.Instance.currentLevel>levelCounter)
		{
			levelCounter++;
			PlayerPrefs.SetInt("trackcounter",levelCounter);
		}
	// Time is frozen last; NextBtn, replayBtn and mainMenuBtn restore it.
	Time.timeScale = 0;
	}
	
	public void pauseGame()
	{
		GameManager.Instance.pauseG = true;
		GameManager.Instance.pauseStatus = true;
		gameStatus = "pause";
		Time.timeScale = 0.0f;
		AudioListener.pause = true;
		showDialog();
	}
	
	public void showDialog()
	{
		// Shared exit for pause, win and game over. The map camera is hidden here and shown again
		// only by resumeBtn.
		mapCamera.SetActive(false);
		if(gameStatus == "gameover"){
			winText.SetActive(false);
			gameOverText.SetActive(true);
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
			nextLevelBtn.SetActive(false);
			
		}else if(gameStatus == "win"){
			GameManager.Instance.steeringStatus=false;
			winText.SetActive(true);
			gameOverText.SetActive(false);
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
			nextLevelBtn.SetActive(true);
			// Level 10 gets no next-level button. Stars come from the remaining lapTime: above 60
			// gives three, above 40 two and above 10 one, so 50 seconds left shows two. At 10 or
			// less no branch runs and the stars keep their current state.
			if(GameManager.Instance.currentLevel==10)
			nextLevelBtn.SetActive(false);
			//if condition to total stars
			if(lapTime>60)
			{
			Debug.Log("Condition 60");
			starObjArry[0].SetActive(true);
			starObjArry[1].SetActive(true);
			starObjArry[2].SetActive(true);
			}
			else if(lapTime>40)
			{
			Debug.Log("Condition 40");
			starObjArry[0].SetActive(true);
			starObjArry[1].SetActive(true);
			starObjArry[2].SetActive(false);
			}
			else if(lapTime>10)
			{
			Debug.Log("Condition 40");
			starObjArry[0].SetActive(true);
			starObjArry[1].SetActive(false);
			starObjArry[2].SetActive(false);
			}
		}else if(gameStatus == "pause"){
			winText.SetActive(false);
			gameOverText.SetActive(false);
			nextLevelBtn.SetActive(false);
			
		}
		// Brings the panel to the same on-screen spot for every status; resumeBtn moves it back to
		// x -8.
		dialogBox.transform.localPosition = new Vector3(0,0,6f);
		
		Time.timeScale = 0.0f;
	}
	
	public IEnumerator showNotification(GameObject gameObj){
		
		// Holds pauseStatus true for about three seconds. animateDialog has an empty body, so the
		// panel is not moved, and the waits use scaled time, so they stall while timeScale is 0.
		GameManager.Instance.pauseStatus = true;animateDialog(gameObj , new Vector3(0,0,6));
		yield return new WaitForSeconds (2f);
		animateDialog(gameObj , new Vector3(-8.0f,0,6));
		yield return new WaitForSeconds (1f);
		GameManager.Instance.pauseStatus = false;
	}
	public void animateDialog(GameObject gameObj , Vector3 points){
	}
	public void resumeBtn()
	{
		// Reverses pauseGame: it restores the map camera, time and audio and moves the dialog off
		// screen, leaving the panel states as they are.
		mapCamera.SetActive(true);
		Debug.Log ("Resume button clicked !");
		GameManager.Instance.pauseStatus = false;
		Time.timeScale = 1.0f;
		
		AudioListener.pause=false;
		dialogBox.transform.localPosition = new Vector3(-8,0,6);
	}
	
	public void mainMenuBtn()
	{
		// timeScale carries over across scene loads, so it is restored before leaving a frozen
		// dialog.
		Time.timeScale = 1.0f;
		Application.LoadLevel(0);
	}
	
	public void replayBtn()
	{
		// Undoes gameWin's increment so that the replay repeats the level just won.
		if(gameStatus == "win")
			GameManager.Instance.currentLevel --;
		Time.timeScale = 1.0f;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public IEnumerator NextBtn()
	{
		// Time must run before the six-second wait, since WaitForSeconds uses scaled time and
		// would not finish with timeScale at 0. gameWin already raised currentLevel, so reloading
		// the scene makes Start set up the next level.
		Time.timeScale = 1.0f;
		GameManager.Instance.nextlevel = true;
		GameObject.Find("RestartBtn").transform.localPosition = new Vector3(7f,GameObject.Find("RestartBtn").transform.position.y,GameObject.Find("RestartBtn").transform.position.z);
		GameObject.Find("MainMenuBtn").transform.localPosition = new Vector3(-7f,GameObject.Find("MainMenuBtn").transform.position.y,GameObject.Find("MainMenuBtn").transform.position.z);
		GameObject.Find("NextButton").transform.localPosition = new Vector3(-7f,GameObject.Find("MainMenuBtn").transform.position.y,GameObject.Find("MainMenuBtn").transform.position.z);
		yield return new WaitForSeconds (6f);
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void resetFinalDialog()
	{
		// Turns all four dialog elements on at once.
		winText.SetActive(true);
		gameOverText.SetActive(true);
		pauseText.SetActive(true);
		nextLevelBtn.SetActive(true);
	}
	public bool isGamePaused(){
		// Shared gate for the input handlers: being paused and being over both count.
		if(GameManager.Instance.pauseStatus == true || GameManager.Instance.gameoverStatus == true  ){
			
			return true;
			
		}else{
			return false;
			
		}
		
	}
	public void loadCars(int num)
	{
		Debug.Log("LoadCar");
		// Hides the luggage, clears numBoxes and shows the Loaded notice for about three seconds.
		GameObject.Find("Luguage").SetActive(false);
		GameManager.Instance.numBoxes = 0;
		StartCoroutine(showNotification(GameObject.Find("Loaded")));
		GameObject.Find("BoxSound").GetComponent<AudioSource>().Play();
		
	}
	
	
	
	public void showHelpScreen() // call when notification is triggered.
	{
		// Opens only when not already paused; it sets the pause flag but not timeScale.
		if(!GameManager.Instance.pauseStatus){
			GameManager.Instance.helpEnable =false;
			
			GameManager.Instance.pauseStatus = true;
			animateDialog(GameObject.Find("HelpScreen") , new Vector3(0,0,6.0f));
			GameObject.Find("HelpScreen").transform.localPosition=new Vector3(0,0,6.0f);
		}
		
	}
	
	public void hideHelpScreen() // call when back to game button is truggered.
	{
		// Moves the help panel off screen and clears the pause and game-over flags; startTimer is
		// not changed here.
		GameObject.Find("HelpScreen").transform.localPosition=new Vector3(-8,0,6.0f);
		animateDialog(GameObject.Find("HelpScreen") , new Vector3(-8.0f,0,6.0f));
		GameManager.Instance.countingStatus=true;
		GameManager.Instance.pauseStatus=false;
		GameManager.Instance.gameoverStatus=false;
		NotificationEnabler();
	}
	
	public IEnumerator stopEnvironment()
    {
		Debug.Log("Stop Environment called!");
		// Freezes time and audio; the one-second wait counts scaled time, so it does not elapse
		// until resumeEnvironment or another call restores timeScale.
		AudioListener.pause=true;
		Time.timeScale = 0.0f;
		yield return new WaitForSeconds(1f);
    }
	
	public void resumeEnvironment()
	{
		Time.timeScale = 1.0f;
		AudioListener.pause=false;
	}
	
	public void levelMapIndicator()
	{
	}
	
	public void enableLevels()	// private variable linsked with other scripts..
	{
		// Each pass sets the same flag, so any currentLevel of 1 or more gives true; for 0 or less
		// activeLevels keeps its value, while isGameActive is set either way.
		for(int i=0; i<GameManager.Instance.currentLevel; i++)
		{
		GameManager.Instance.activeLevels = true;
		}
		GameManager.Instance.isGameActive = true;
	}
	
	//Controller for lollipop
	public void left()
	{
		// The left and right press and release handlers each write only their GameManager flag,
		// with no pause check.
		GameManager.Instance.left = true;
	}
	
	public void leftup()
	{
		GameManager.Instance.left = false;
	}
	
	public void right()
	{
		GameManager.Instance.right = true;
	}
	
	public void rightup()
	{
		GameManager.Instance.right = false;
	}
	
	
	//maunal and auto control..
	public void Switchuser(){
		// Even counts turn WheelRotate on and hide the manual panel, and odd counts do the
		// reverse. The counter then rises, so presses alternate between the two modes starting
		// from the even one.
		if (GameManager.Instance.controlls%2==0){
			ManaulControlls.SetActive(false);
			PlayerObj.GetComponent<WheelRotate>().enabled =true;
		}else{
			PlayerObj.GetComponent<WheelRotate>().enabled =false;
			ManaulControlls.SetActive(true);
		}
		GameManager.Instance.controlls++;
	}
	
	public void SkipBuyFuel()
	{
		// Declines the refill: it hides the run-out panel and clears FuelEmpty, then ends the
		// game. Time is restored only for gameOver's dialog to freeze it again.
		speedText.SetActive(true);
		GameObject.Find("FuelRunout").transform.localPosition = new Vector3(-8,0.08f,6.9f);
			GameManager.Instance.FuelEmpty = false;
			Time.timeScale = 1.0f;
			gameOver();
	}
	
	public void buyFuelFree()
	{
		Debug.Log("Buy Fuel Triggered...");
			// timerTime is set to 220 and lapTime grows by 220, so with 0.5 seconds left lapTime
			// becomes 220.5, and Update copies that into timerTime on the next counting frame.
			// Clearing FuelEmpty lets the run-out check fire again later.
			GameManager.Instance.timerTime = 220.0f;
			GameManager.Instance.FuelEmpty = false;
			speedText.SetActive(true);
			GameObject.Find("FuelRunout").transform.localPosition = new Vector3(-8,0.08f,6.9f);
			lapTime+=220;
			GameManager.Instance.pauseStatus=false;
			speedZero =false;
			Time.timeScale=1.0f;
			
	}
	
	
	public void settingDialog()
	{
		accel.SetActive(false);
		brake.SetActive(false);
		speedoMetter.SetActive(false);
		steering.SetActive(false);
		setting.SetActive(false);
		transmission.SetActive(false);
		// When not paused, showSettings switches between 1 and 2; any other value is left
		// unchanged.
		if(!GameManager.Instance.pauseStatus){
			if(showSettings==2)
			{
				Debug.Log("False");
				showSettings=1;
			}
			else if(showSettings==1)
			{
				Debug.Log("true");
				showSettings++;
			}
			
		}
	}
	public IEnumerator Level_Complete_Bar_Method()
	{
	
		while(true)
		{
			// Every 0.3 seconds y is fixed at 1.2, x rises by 0.05, and the new x is added to
			// statusBarValue. If x started at 1, the sums 1.05 + 1.10 + ... pass 18 after 14
			// steps; after that the loop idles one frame at a time until barStatus turns false.
			if(barStatus)
			{
				if(statusBarValue<18.0f)
				{
					yield return new WaitForSeconds(0.3f);
					Vector3 k=levelCompleteBarObj.transform.localScale;
		            k.y=1.2f;
					levelCompleteBarObj.transform.localScale =k;
					levelCompleteBarObj.transform.localScale =levelCompleteBarObj.transform.localScale +new Vector3(0.05f,0,0);
					statusBarValue+=levelCompleteBarObj.transform.localScale.x;
					Debug.Log("Value of Bar is ______________   "+statusBarValue);
				}
				else
				{
					yield return null;
				}
			}
			else
			{
				break;
			}
		}	
	}
		
	
	public IEnumerator Level_Complete_Bar_Decrease_Method()
	{
			// While barStatus is false, x shrinks by 0.1 every 0.1 seconds. Because an x of 0
			// still passes the loop test, the loop keeps running with the bar at zero until
			// barStatus becomes true.
			while(levelCompleteBarObj.transform.localScale.x>=0 )
			{
				 if(!barStatus)
				 {
						yield return new WaitForSeconds(0.1f);
						Vector3 t=levelCompleteBarObj.transform.localScale;
		                t.y=1.2f;
						levelCompleteBarObj.transform.localScale =t;
						levelCompleteBarObj.transform.localScale =levelCompleteBarObj.transform.localScale - new Vector3(0.1f,0,0);
						// The clamp keeps the scale from going negative, which would mirror the
						// bar.
						if(levelCompleteBarObj.transform.localScale.x<0)
						{
							Vector3 y=levelCompleteBarObj.transform.localScale;
							y.x=0;
							levelCompleteBarObj.transform.localScale =y;
						}
				}
			   else
			   {
				break;
			   }
			}		
	}

	public void TruckColor()
	{
	}
}
