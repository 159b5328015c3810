/*
 * Runs one level of a milk-delivery driving game. Start reads GameManager.Instance.currentLevel
 * and uses it to pick a vehicle, a start pose, a fuel time and a run of delivery stop markers in
 * allLevelsArry. Update counts lapTime down as fuel and brakes the vehicle while speedZero is set.
 * When the player touches a port, Update calls activeLevel, which counts the stop and starts a
 * coroutine that plays the unloading scene on the animation camera. The coroutines report back
 * through flags: they clear speedZero and call spotOk to resume driving, or set youWin, which
 * Update turns into gameWin. Win, game-over and pause all go through showDialog, and running out
 * of fuel offers a rewarded ad whose completion leads to ExtendTime.
 */
using UnityEngine;
using System.Collections;
public class GameLogicScript : MonoBehaviour {
    
    //Private Variables
    GameObject accelTutorial;
    GameObject brakeTutorial;
    GameObject speedoMetterTutorial;
    GameObject steeringTutorial;
    GameObject mapTutorial;
    
    /// <summary>
    /// While true, Update calls ApplyBrake every frame, so the active vehicle keeps slowing until a
    /// coroutine, spotOk or ExtendTime clears it.
    /// </summary>
    bool speedZero;
    GameObject dialogBox;
    GameObject gameOverText;
    GameObject winText;
    GameObject pauseText;
    GameObject nextLevelBtn;
    GameObject resumeBtnObj;
    GameObject gameStop;
    GameObject frontWheel;
    GameObject rearWheel;
    GameObject helpScreen;
    /// <summary>
    /// Seconds left on the level's fuel clock. Start sets it per level, Update counts it down,
    /// ExtendTime adds 100, and showDialog reads what is left to award stars.
    /// </summary>
    float lapTime;
    /// <summary>
    /// Lets the low-fuel sound start only on the first frame the clock drops below 30. ExtendTime
    /// does not clear it.
    /// </summary>
    bool isFuelReserve;
    public GameObject levelCompleteBarObj;
    /// <summary>
    /// Set by activeLevel and the coroutines, then consumed by Update, which calls gameWin once and
    /// clears it.
    /// </summary>
    bool youWin;
    /// <summary>
    /// Holds "pause", "gameover" or "win". showDialog picks its texts, buttons and ad placement
    /// from it, and replayBtn reads it.
    /// </summary>
    string gameStatus;
        
    /// <summary>
    /// Set when activeLevel handles a port and checked by its guard. Update sets it back to false
    /// before each activeLevel call.
    /// </summary>
    bool checkDryPort;

    public GameObject milkParticle;
    /// <summary>
    /// Start indexes this by currentLevel - 1, so the object for level n sits at index n - 1.
    /// </summary>
    public GameObject[] gameLevelsObj;
    public GameObject truckObj;
    public GameObject milkVanObj;
    public GameObject milkTankerObj;
    public GameObject controlsObj;
    /// <summary>
    /// Index into allLevelsArry of the stop marker now shown. Start sets the first index per level
    /// (4 for level 6, 16 for level 10), and activeLevel adds one for each port reached.
    /// </summary>
    int countValue;
    /// <summary>
    /// Ports reached this run, compared against numberOfLevels to decide the win.
    /// </summary>
    int countLevels;
    /// <summary>
    /// Ports needed to finish. Start leaves it at 0 for levels 1 and 3, which win through
    /// WaitMethod and LevelBar_IEnumerator instead.
    /// </summary>
    int numberOfLevels;
    /// <summary>
    /// Holds the stop markers of all levels one after another. Each level uses a run starting at
    /// its first countValue; for example, level 9 uses indices 11 to 15.
    /// </summary>
    public GameObject[] allLevelsArry;
	public GameObject milkTankerdummy;
    public GameObject animationCamera;
    public GameObject mainCamera;
    GameObject ResettingObj;
    
	
   /// <summary>
   /// Three stars at indices 0 to 2. Start hides them and showDialog turns them on after a win.
   /// </summary>
   public GameObject[] starObjArry;
  
    
	void Start () {

        // The rewarded-ad completion event is what starts the refill sequence, through
        // OnRewardedVideoAdReward and then ExtendTime.
        ConsoliAds.onRewardedVideoAdCompletedEvent += OnRewardedVideoAdReward;
        // hideHelpScreen also clears pauseStatus and gameoverStatus, which is how a fresh load
        // starts unpaused.
        hideHelpScreen();

        ResettingObj = GameObject.Find("ResettingObject");

        youWin = false;
        countLevels = 0;
        numberOfLevels = 0;


        all_Hide_On_Start_Method(starObjArry);

        levelCompleteBarObj.SetActive(false);
       animationCamera.SetActive(false);

		milkTankerdummy.SetActive (false);
        //Hiding all the active levels at Start       
        all_Hide_On_Start_Method(gameLevelsObj);
        
        //Hiding all levels Complete object at Start

	   all_Hide_On_Start_Method (allLevelsArry);
        
        //Change the "ACTIVE" object
        gameLevelsObj[(GameManager.Instance.currentLevel) - 1].SetActive(true);


        milkParticle.SetActive(false);

        checkDryPort = false;

        isFuelReserve = false;
        
        accelTutorial = GameObject.Find("ToturialAcc");
        brakeTutorial = GameObject.Find("ToturialBrake");
        speedoMetterTutorial = GameObject.Find("ToturialSpeedo");
        steeringTutorial = GameObject.Find("ToturialSteering");
        mapTutorial = GameObject.Find("ToturialMap");
        GameManager.Instance.FuelEmpty = false;


        //Set Pause status to false
        GameManager.Instance.pauseG = false;
        GameManager.Instance.winG = false;
        GameManager.Instance.overG = false;
        speedZero = false;

        GameManager.Instance.activeLevels = false;
        GameManager.Instance.sulphateCounter = 0;
        // Time.timeScale and AudioListener.pause are global, so they are reset here in case a
        // dialog of an earlier load left them changed.
        Time.timeScale = 1f;
        AudioListener.pause = false;
      
        
        dialogBox = GameObject.Find("DialogBox");
        gameOverText = GameObject.Find("GameOverText");

        resumeBtnObj = GameObject.Find("ResumeBtn");

        winText = GameObject.Find("WinText");
        pauseText = GameObject.Find("PauseText");

        frontWheel = GameObject.Find("FL");
        rearWheel = GameObject.Find("RR");
        nextLevelBtn = GameObject.Find("NextButton");
      

        //setting lapTime for each level
        switch (GameManager.Instance.currentLevel) {
        // A level outside 1 to 10 matches no case and leaves lapTime at 0.
        case 1:
            lapTime = 150;
            break;
        case 2:
            lapTime = 150;
            break;
        case 3:
            lapTime = 200;
            break;
        case 4:
            lapTime = 200;
            break;
        case 5:
            lapTime = 250;
            break;
        case 6:
            lapTime = 250;
            break;
        case 7:
            lapTime = 300;
            break;
        case 8:
            lapTime = 300;
            break;
        case 9:
            lapTime = 200;
            break;
        case 10:
            lapTime = 300;
            break;
        }

        //Hide the Dialog box at same time second are not visbiel on pause screen
        
       
        GameManager.Instance.timerTime = 300;
        isFuelReserve = false;

        // Dialogs are hidden by moving them to x = -900 or 900 rather than deactivating them.
        // GameObject.Find only returns active objects, so moving them keeps them findable.
        dialogBox.transform.localPosition = new Vector3(-900, 0, 6);
        GameManager.Instance.pauseStatus = false;
        GameManager.Instance.gameoverStatus = false;
        GameManager.Instance.startTimer = true;
        GameManager.Instance.isTheifCaught = false;

        if (GameManager.Instance.gameFreeMode) {
        }

        //Key Changes base on Levels in the game

        if (GameManager.Instance.currentLevel == 1 || GameManager.Instance.currentLevel == 3 || GameManager.Instance.currentLevel == 4) {
            

            // Levels 1, 3 and 4 drive the milk tanker. The other levels use the truck or the van,
            // each with its own start pose and first stop index.
            EnableMilkTanker_Method();
           
            // Level 3 starts with the pouring scene straight away. countLevels is still 0 here, so
            // WaitMethod skips its progress bar.
            if (GameManager.Instance.currentLevel == 3)
            {
				GameObjectPostion_Rotation_Method(milkParticle, 903.95f, 25.46f, 199.97f, 0, 180, 180);
				GameObjectPostion_Rotation_Method(milkTankerdummy, 903.65f, 12.01f, 202.2f, 0, 0, 0);
				GameObjectPostion_Rotation_Method(animationCamera, 913.6f, 15.2f, 202.04f, 11.72f, 270f, 0);

                StartCoroutine(WaitMethod(5f));
            }
            // Level 4 has four ports at indices 0 to 3. Ports 1 and 3 are pour stops and port 2 is
            // a drive-through, as traced in activeLevel.
            if (GameManager.Instance.currentLevel == 4)
            {
                countValue = 0;
                numberOfLevels = 4;
                allLevelsArry[countValue].SetActive(true);
            }
        }
        else if (GameManager.Instance.currentLevel == 2 || GameManager.Instance.currentLevel == 5 || GameManager.Instance.currentLevel == 6 || GameManager.Instance.currentLevel == 7 || GameManager.Instance.currentLevel == 8 || GameManager.Instance.currentLevel == 9 || GameManager.Instance.currentLevel == 10)
        {            
            if (GameManager.Instance.currentLevel == 2)
            {
                // Levels 2 and 5 keep countValue at its default of 0 and show no stop marker here.
                EnableTruckCarrier_Method();
                numberOfLevels = 1;
            }
            if (GameManager.Instance.currentLevel == 5)
            {
                EnableTruckCarrier_Method();
                numberOfLevels = 1;
                GameObjectPostion_Rotation_Method(truckObj, 619f, 10.5f, 184.30f, 0f, 270f, 0f);

            }
            if (GameManager.Instance.currentLevel == 6)
            {
                 EnableTruckCarrier_Method();
                
                numberOfLevels = 3;
                countValue = 4;
                allLevelsArry[countValue].SetActive(true);

                GameObjectPostion_Rotation_Method(truckObj, 773, 9.85f, 76.3f, 0f, 270f, 0f);
                
            }
            if (GameManager.Instance.currentLevel == 7){
                EnableTruckCarrier_Method();
                numberOfLevels = 2;
           
                countValue = 7;
                allLevelsArry[countValue].SetActive(true);
                GameObjectPostion_Rotation_Method(truckObj, 733, 9.85f, 147.05f, 0f, 284f, 0f);
                
            }
          
            if (GameManager.Instance.currentLevel == 8)
            {
                EnableMilkVan_Method();
                numberOfLevels = 2;
      
                countValue = 9;
                allLevelsArry[countValue].SetActive(true);
                GameObjectPostion_Rotation_Method(milkVanObj, 407.7f, 11.8f, 305.8f, 0f, 180f, 0f);
            }
            if (GameManager.Instance.currentLevel == 9)
            {
                
                EnableMilkVan_Method();
                numberOfLevels = 5;
                countValue = 11;
                allLevelsArry[countValue].SetActive(true);               
                GameObjectPostion_Rotation_Method(milkVanObj, 330.8f, 11.8f, 136.5f, 0f, 0f, 0f);
            }
            if (GameManager.Instance.currentLevel == 10)
            {
                // Level 10 starts on the truck but also places the van. DropMilkBottle_WaitMethod
                // switches to the van after the second port.
                EnableTruckCarrier_Method();
                numberOfLevels = 6;
                countValue = 16;
                allLevelsArry[countValue].SetActive(true);
                GameObjectPostion_Rotation_Method(truckObj, 764.3f, 10.19f, 78.4f, 0f, 270f, 0f);
                GameObjectPostion_Rotation_Method(milkVanObj, 569.9f, 11.44f, -28.78f, 0f, 180f, 0f);                
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        Debug.Log("break status is" + speedZero);        
        // Clearing youWin right after gameWin means the win dialog, sound and level increment
        // happen once.
        if (youWin)
        {
            Debug.Log("win Method in Update");
            gameWin();
            youWin = false;
            GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();
        }

        if (speedZero)
        {
            ApplyBrake();
        }
        //Game Over Condition
        if (GameManager.Instance.damagePlayer >= 5)
        {
            // Damage is counted elsewhere. Reaching 5 ends the run, and resetting the count keeps
            // gameOver from firing again on the next frame.
            gameOver();
            GameManager.Instance.damagePlayer = 0;
            GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();
        }

        //Click Behaviour at dry port
        if (((GameManager.Instance.selectedMode == 2) && (GameManager.Instance.collideWithPort)))
        {
            //Level to Active baiscally is Completed
            checkDryPort = false;
            // Ports only count in selectedMode 2. collideWithPort is cleared after the call so
            // that one contact is handled once.
            activeLevel();
            GameManager.Instance.collideWithPort = false;
        }

        //Update Timer
        if ((GameManager.Instance.timerTime < 1) && (!GameManager.Instance.FuelEmpty))
        {
            // Fuel runs out: FuelEmpty limits this branch to one frame, the vehicle brakes, the
            // FuelRunout dialog moves into view and the controls move off screen. pauseStatus then
            // stops the countdown branch below.
            speedZero = true;
            GameManager.Instance.FuelEmpty = true;
            GameObject.Find("FuelSound").GetComponent<AudioSource>().Stop();

            GameObject.Find("FuelRunout").transform.localPosition = new Vector3(0, 0, 6);
            GameManager.Instance.pauseStatus = true;

            Time.timeScale = 1;
            controlsObj.transform.position = new Vector3(900, 20, 0);
        }
        else if (GameManager.Instance.startTimer && !GameManager.Instance.pauseStatus && GameManager.Instance.selectedMode == 2)
        {
            // In free mode lapTime stays fixed but is still copied to timerTime.
            if (!(GameManager.Instance.gameFreeMode))
            {
                lapTime -= Time.deltaTime;
            }

            // The fuel-out check above reads timerTime on the next frame.
            GameManager.Instance.timerTime = lapTime;
            if ((GameManager.Instance.timerTime < 30) && (!(isFuelReserve)))
            {
                isFuelReserve = true;
                GameObject.Find("FuelSound").GetComponent<AudioSource>().Play();
            }
        }
    }

   /// <summary>
   /// Handles one port contact. It counts the port, stops the vehicle, hides the controls and
   /// branches by level into a pour, a drive-through or a drop-off sequence. Last, it hides the
   /// reached port and shows the next stop marker.
   /// </summary>
   void activeLevel() {

       if ((GameManager.Instance.isTheifCaught == false) && (checkDryPort == false) && (GameManager.Instance.collideWithPort))
       {
           Debug.Log("Current Level is" + GameManager.Instance.currentLevel);
           countValue++;
           countLevels++;
           checkDryPort = true;
           speedZero = true;
           controlsObj.transform.localPosition = new Vector3(900, 20, 0);
           GameObject.Find("ReachDryportSound").GetComponent<AudioSource>().Play();
           // Level 4 trace: countValue goes 0 to 1 (pour), 2 (drive on), 3 (pour), then 4, where
           // countLevels 4 equals numberOfLevels 4 and the level is won. Level 1 only reaches
           // countValue 1 and wins inside WaitMethod.
           if ((GameManager.Instance.currentLevel == 1) || (GameManager.Instance.currentLevel == 4)) {
      
               Debug.Log("Enter in Level 1,4");
              
               if ((countValue == 1) || (countValue == 3))
               {
                   if (countValue == 1)
                   {
						GameObjectPostion_Rotation_Method(milkParticle, 903.95f, 25.46f, 199.97f, 0, 180, 180);
						GameObjectPostion_Rotation_Method(milkTankerdummy, 903.65f, 12.01f, 202.2f, 0, 0, 0);
						GameObjectPostion_Rotation_Method(animationCamera, 909.4f, 19.5f, 180, 11.72f, 335.8f, 0f);
                   }
                   else if (countValue == 3)
                   {

					GameObjectPostion_Rotation_Method(milkTankerdummy, 994.05f, 12.03f, 59.13f, 0, 180, 0);
					GameObjectPostion_Rotation_Method(animationCamera, 976f, 19.3f, 56.6f, 11.72f, 90f, 0f);
                   }
                   
                  
                   StartCoroutine(WaitMethod(5f));
                   
               }
               else if (countValue == 2)
               {
                   // The drive-through stop: driving resumes at once and the milk particle moves
                   // to the next pour position.
                   speedZero = false;
                   controlsObj.transform.localPosition = new Vector3(0, 20, 0);
					GameObjectPostion_Rotation_Method(milkParticle, 993.76f, 25.36f, 61.47f, 0, 180, 180);
               }
               else if (countLevels == numberOfLevels)
               {
                   youWin = true;
               }
               
           }
           else if ((GameManager.Instance.currentLevel == 2)||(GameManager.Instance.currentLevel == 3))
           {
               // Levels 2 and 3 have a single port. Reaching it shows the bar and wins 4 seconds
               // later.
               Debug.Log("Enter in Level 2,3");

               StartCoroutine(LevelBar_IEnumerator());
             


           }
           else if ((GameManager.Instance.currentLevel >= 5))
           {
               Debug.Log("Enter in Level 5");
              
               // && binds tighter than ||, so this is true for levels 8 and 9 always, and for
               // level 10 only from its third port on.
               if ((GameManager.Instance.currentLevel == 8) || (GameManager.Instance.currentLevel == 9) || ((GameManager.Instance.currentLevel == 10)) && (countLevels > 2))
               {
					GameObjectPostion_Rotation_Method(animationCamera, 418.6f, 15f, 109.8f, 20.5f, 39.1f, 0f);
                }
               else
               {
                   // These ifs run in order and later ones overwrite the pose. Level 5 always ends
                   // with its own pose, and other levels use the first pose only at their first
                   // port.
                   if (countLevels == 1) {

					   GameObjectPostion_Rotation_Method(animationCamera, 739f, 13, 150.21f, 6.8f, 298.2f, 0f);
                   }
                   if (GameManager.Instance.currentLevel == 5) {

					   GameObjectPostion_Rotation_Method(animationCamera, 395.2f, 14.04f, 242.55f, 13.2f, 225.3f, 0f);
                       Debug.Log("Enyter in Camera 5 animation");
                   }
                   if (countLevels != 1) {

					   GameObjectPostion_Rotation_Method(animationCamera, 395.2f, 14.04f, 242.55f, 13.2f, 225.3f, 0f);
                   }
               }
               StartCoroutine(DropMilkBottle_WaitMethod(5F));  
                   
           }
               // Find returns only active objects, so this hides the currently active object named
               // DryPort. If none is found, the call throws.
               GameObject.Find("DryPort").SetActive(false);
           
           
               // Moves to the next stop marker while ports remain. For level 6, the first port
               // moves countValue from 4 to 5, shows index 5 and hides index 4. At the third port
               // countLevels equals 3, so nothing advances.
               if (numberOfLevels > countLevels)
               {
                   
                   allLevelsArry[countValue].SetActive(true);
                   allLevelsArry[countValue - 1].SetActive(false);
               }
       }

   }

    //After time displaying Selected Object and Restart Camera system
    void spotOk()
    {
        // Undoes the arrival state: the timer runs again, the pause flag clears, braking stops and
        // audio resumes.
        GameManager.Instance.startTimer = true;
        GameManager.Instance.pauseStatus = false;
        speedZero = false;
       AudioListener.pause = false;

        
    }

    /// <summary>
    /// Each Enable*_Method leaves one of the three vehicles active and points the follow camera at
    /// it with its own height and distance: truck 8/18, van 3/10, tanker 5/15.
    /// </summary>
    void EnableTruckCarrier_Method() {



        truckObj.SetActive(true);
        milkTankerObj.SetActive(false);
        milkVanObj.SetActive(false);
        CameraSetting_Method(truckObj, 8f, 18f);
    }
    void EnableMilkVan_Method() {
        
        milkVanObj.SetActive(true);
        truckObj.SetActive(false);
        milkTankerObj.SetActive(false);
        CameraSetting_Method(milkVanObj, 3f, 10f);
    }
    void EnableMilkTanker_Method() {
           milkTankerObj.SetActive(true);
           milkVanObj.SetActive(false);
           truckObj.SetActive(false);
           CameraSetting_Method(milkTankerObj, 5f, 15f);
    }

    /// <summary>
    /// Looks the camera up by name on every access, then starts the chosen vehicle's CarController.
    /// </summary>
    void CameraSetting_Method(GameObject playerObj, float localHeight, float localDistance) {
        GameObject.Find("Camera").GetComponent<RCCCarCamera>().height = localHeight;
        GameObject.Find("Camera").GetComponent<RCCCarCamera>().distance = localDistance;
        GameObject.Find("Camera").GetComponent<RCCCarCamera>().playerCar = playerObj.transform;
        playerObj.GetComponent<CarController>().isGameStarted(true);
    }

    /// <summary>
    /// Deactivates every element of the array. A null element would throw.
    /// </summary>
    void all_Hide_On_Start_Method(GameObject[] hideGameobject) {
        foreach (GameObject obj in hideGameobject)
        {
            
            obj.SetActive(false);                    
        }
    }

    /// <summary>
    /// On tanker levels the drivable tanker is swapped for a dummy during the scene, while levels 5
    /// to 10 only switch cameras. Level 2 matches neither branch. Enable_Milk_tanker_Method
    /// reverses these changes.
    /// </summary>
    void Enable_Dummy_tanker_Method() {
         
        if ((GameManager.Instance.currentLevel == 1) || (GameManager.Instance.currentLevel == 3) || (GameManager.Instance.currentLevel == 4)) {
			milkTankerObj.SetActive (false);
			milkTankerdummy.SetActive (true);
            mainCamera.SetActive(false);
           animationCamera.SetActive(true);
        }
        else if((GameManager.Instance.currentLevel == 5) || (GameManager.Instance.currentLevel == 6) || (GameManager.Instance.currentLevel == 7) || (GameManager.Instance.currentLevel == 8) || (GameManager.Instance.currentLevel == 9) || (GameManager.Instance.currentLevel == 10))
        {
            mainCamera.SetActive(false);
            animationCamera.SetActive(true);
        }
    }

    void Enable_Milk_tanker_Method()
    {
        if ((GameManager.Instance.currentLevel == 1) || (GameManager.Instance.currentLevel == 3) || (GameManager.Instance.currentLevel == 4))
        {
			milkTankerdummy.SetActive (false);
			milkTankerObj.SetActive (true);
            animationCamera.SetActive(false);
            mainCamera.SetActive(true);
        }
        else if ((GameManager.Instance.currentLevel == 5) || (GameManager.Instance.currentLevel == 6) || (GameManager.Instance.currentLevel == 7) || (GameManager.Instance.currentLevel == 8) || (GameManager.Instance.currentLevel == 9) || (GameManager.Instance.currentLevel == 10))
        {
            animationCamera.SetActive(false);
            mainCamera.SetActive(true);
        }
    }

    void DisableTruckVan_Method() {
        
    }

    void EnableTruckVan_Method() {
    
    }
    /// <summary>
    /// Sets local position and local rotation; the rotation takes Euler angles in degrees.
    /// </summary>
    void GameObjectPostion_Rotation_Method(GameObject targetObject, float pX, float pY, float pZ, float rX, float rY, float rZ) {
    
        targetObject.transform.localPosition = new Vector3(pX, pY, pZ);
        targetObject.transform.localRotation = Quaternion.Euler(rX, rY, rZ);
        
    }

    /// <summary>
    /// iTween calls this as the bar tween's onComplete. It puts the bar's x scale back to 0 so the
    /// next tween grows it from empty again.
    /// </summary>
    void HidetheLevelBar() {
        GameObject.Find("LevelProBar").transform.localScale = new Vector3(0, 0.5f, 0f);
        levelCompleteBarObj.SetActive(false);

    }

    /// <summary>
    /// On tanker levels this shows an optional 4 s bar, then 5 s of pouring with looped sound,
    /// waits 1 s and restores driving; level 1 wins here. Every level ends with spotOk.
    /// WaitForSeconds uses scaled time, so a timeScale of 0 holds the sequence.
    /// </summary>
    IEnumerator WaitMethod(float wait)
    {
        if ((GameManager.Instance.currentLevel == 1) || (GameManager.Instance.currentLevel == 3) || (GameManager.Instance.currentLevel == 4)) {
            // countLevels is 0 when level 3 calls this from Start, so the bar appears only after a
            // port.
            if (countLevels >= 1)
            {
                levelCompleteBarObj.SetActive(true);
                iTween.ScaleTo(GameObject.Find("LevelProBar"), iTween.Hash("x", 1.9, "islocal", true, "easeType", iTween.EaseType.linear, "time", 4f, "onComplete", "HidetheLevelBar", "oncompletetarget", gameObject));                
                yield return new WaitForSeconds(4f);
            }

            Enable_Dummy_tanker_Method();
            milkParticle.SetActive(true);
            Debug.Log("Enter in Sound__________________MilkPouringSound______________");
			GameObject.Find ("MilkPouringSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("MilkPouringSound").GetComponent<AudioSource> ().loop=true;
			yield return new WaitForSeconds (5f);
            milkParticle.SetActive(false);
			GameObject.Find ("MilkPouringSound").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("MilkPouringSound").GetComponent<AudioSource> ().loop=false;
			yield return new WaitForSeconds (1f);

            // Moves the controls back to local x 0 after activeLevel moved them to 900.
            controlsObj.transform.localPosition = new Vector3(0, 20, 0);
            milkParticle.SetActive(false);

            Enable_Milk_tanker_Method();
            speedZero = false;

            if (GameManager.Instance.currentLevel == 1) {
                youWin = true;
            }
        }

        //Calling After doing Task
        spotOk();
        
     
    }
    /// <summary>
    /// The bar animates over 5 s but youWin is set after 4, so gameWin hides the bar before its
    /// tween ends.
    /// </summary>
    IEnumerator LevelBar_IEnumerator()
    {
        levelCompleteBarObj.SetActive(true);
        iTween.ScaleTo(GameObject.Find("LevelProBar"), iTween.Hash("x", 1.9, "islocal", true, "easeType", iTween.EaseType.linear, "time", 5f, "onComplete", "HidetheLevelBar", "oncompletetarget", gameObject));
        
        yield return new WaitForSeconds(4);
        youWin=true;
    }
    /// <summary>
    /// The drop-off sequence for levels 5 to 10: a 5 s bar, then a 9 s scene on the animation
    /// camera. Called only from activeLevel's level 5-and-up branch, so the level check below
    /// always passes.
    /// </summary>
    IEnumerator DropMilkBottle_WaitMethod(float wait) {
        
        levelCompleteBarObj.SetActive(true);
        iTween.ScaleTo(GameObject.Find("LevelProBar"), iTween.Hash("x", 1.9, "islocal", true, "easeType", iTween.EaseType.linear, "time", 5f, "onComplete", "HidetheLevelBar", "oncompletetarget", gameObject));
       
        yield return new WaitForSeconds(5f);
        //Droping characters and door open
        if ((GameManager.Instance.currentLevel == 5) || (GameManager.Instance.currentLevel == 6) || (GameManager.Instance.currentLevel == 7) || (GameManager.Instance.currentLevel == 8) || (GameManager.Instance.currentLevel == 9) || (GameManager.Instance.currentLevel == 10))
        {
            Debug.Log("Enter in Level Five______________________");
			Enable_Dummy_tanker_Method ();

            if ((GameManager.Instance.currentLevel == 5) || (GameManager.Instance.currentLevel == 6) || (GameManager.Instance.currentLevel == 7) || (GameManager.Instance.currentLevel == 8) || (GameManager.Instance.currentLevel == 9) || (GameManager.Instance.currentLevel == 10))
            {
                // Same precedence as in activeLevel: the van milkman animates on levels 8 and 9
                // and on level 10 after its second port. Otherwise the truck's milkman animates.
                if ((GameManager.Instance.currentLevel == 8) || (GameManager.Instance.currentLevel == 9) || ((GameManager.Instance.currentLevel == 10)) && (countLevels > 2))
                {

                    GameObject.Find("MilkMan_VanAnimation").GetComponent<Animation>().Play("Take 001");
                }
                else
                {

                    GameObject.Find("ManMilkAnimation").GetComponent<Animation>().Play("Take 001");
                }

            }

            // Evaluates to true for every level except 9, and for level 9 only when countLevels is
            // 1.
            if ((GameManager.Instance.currentLevel == 10) && (countLevels == 1) || ((GameManager.Instance.currentLevel != 9) || ((GameManager.Instance.currentLevel != 8) && (GameManager.Instance.currentLevel != 5) && countLevels == 1)))
            {
                GameManager.Instance.animationCall = true;
            }

            yield return new WaitForSeconds(8f);
			yield return new WaitForSeconds(1f);
           
		    Enable_Milk_tanker_Method ();
            Debug.Log("Current Value of NumberOfLevel"+ numberOfLevels +" and countLevel" + countLevels);

            // Wins once the last port's scene ends. Update applies youWin on its next frame.
            if (numberOfLevels == countLevels)
            {
                youWin = true;
            }
            // Level 10 trace: ports 1 and 2 use the truck, then the van takes over, matching the
            // van animation from port 3 on.
            if ((GameManager.Instance.currentLevel == 10) && (countLevels == 2))
            {
                EnableMilkVan_Method();
            }

		    controlsObj.transform.localPosition = new Vector3 (0, 20, 0);
           
        }


        speedZero = false;
        spotOk();
    }


    /// <summary>
    /// Acts on level 1 only and turns on four tutorial objects; the map tutorial is not among them.
    /// </summary>
    void toturialActive() {
        if (GameManager.Instance.currentLevel == 1) {
            accelTutorial.SetActive(true);
            brakeTutorial.SetActive(true);
            speedoMetterTutorial.SetActive(true);
            steeringTutorial.SetActive(true);
        }
    }


    /// <summary>
    /// Declining fuel moves the dialog away, clears FuelEmpty and ends the run through gameOver.
    /// </summary>
    void SkipBuyFuel()
    {
        GameObject.Find("FuelRunout").transform.localPosition = new Vector3(900f, 0.08f, 6.9f);
        animateDialog(GameObject.Find("FuelRunout"), new Vector3(-8f, 0.52f, 6f));
        GameManager.Instance.FuelEmpty = false;
        Time.timeScale = 1f;

        gameOver();
    }

    public void pauseButton()
    {
        // Ignored while paused or over. Here the toggle always turns pauseStatus from false to
        // true, and pauseGame sets it true anyway.
        if (!(isGamePaused()))
        {
            Debug.Log("In**********************************");
            GameManager.Instance.pauseStatus = !(GameManager.Instance.pauseStatus);
            pauseGame();
        }
    }

    /// <summary>
    /// Multiplies velocity by 0.9 each frame. After 10 frames about 0.35 of the speed is left
    /// (0.9^10 ≈ 0.349), so how fast the vehicle stops follows the frame rate. Only the first
    /// active vehicle in the order van, truck, tanker is braked.
    /// </summary>
    void ApplyBrake()
    {

        if (milkVanObj.activeSelf)
        {
            Debug.Log("Break Apply on van_____________");
            milkVanObj.GetComponent<Rigidbody>().velocity *= 0.9f;
        }
        else if (truckObj.activeSelf)
        {
            truckObj.GetComponent<Rigidbody>().velocity *= 0.9f;
        }
        else if (milkTankerObj.activeSelf)
        {
            milkTankerObj.GetComponent<Rigidbody>().velocity *= 0.9f;
        }
    }


    bool isGamePaused()
    {
        if ((GameManager.Instance.pauseStatus == true) || (GameManager.Instance.gameoverStatus == true))
        {
            return true;
        }
        return false;
    }


    void pauseGame()
    {
        GameManager.Instance.pauseG = true;
        GameManager.Instance.pauseStatus = true;
        gameStatus = "pause";
        AudioListener.pause = true;
        showDialog();
        // showDialog ends by setting timeScale to 1, so the freeze has to come after it.
        Time.timeScale = 0;
    }

    //Game Lose panel
    void gameOver()
    {
        // No timeScale change here, so showDialog leaves the game running at 1 under the game-over
        // dialog.
        GameManager.Instance.overG = true;
        GameManager.Instance.isTheifCaught = false;
        GameManager.Instance.startTimer = false;
        GameManager.Instance.gameoverStatus = true;
        gameStatus = "gameover";

        GameObject.Find("GameOverSound").GetComponent<AudioSource>().Play();
        showDialog();
    }
    //Winning Panel
    void gameWin()
    {
        //Active Game Winning
        GameManager.Instance.winG = true;
        levelCompleteBarObj.SetActive(false);
        GameManager.Instance.pauseStatus = true;
        gameStatus = "win";
        GameObject.Find("WinSound").GetComponent<AudioSource>().Play();
        showDialog();
        // showDialog ran before this increment, so its level 10 check sees the level just won.
        GameManager.Instance.currentLevel++;
        // "trackcounter" holds the highest unlocked level, capped at 10 and raised by at most one
        // per win. Example: counter 3, winning level 3 makes currentLevel 4 > 3, so the counter
        // becomes 4. Replaying and winning level 2 gives 3, which is not above 4, so it stays.
        int levelCounter = PlayerPrefs.GetInt("trackcounter", 0);
        if ((levelCounter < 10) && (GameManager.Instance.currentLevel > levelCounter)) {
            levelCounter++;
            PlayerPrefs.SetInt("trackcounter", levelCounter);
        }
        // Comes after showDialog for the same reason as in pauseGame.
        Time.timeScale = 0;
    }

    public void buyFuelFree()
    {
         
         Debug.Log("Enter in Fuel Run Out");
         // Uses placement 5. The reward arrives through OnRewardedVideoAdReward, which Start
         // subscribed.
         ConsoliAds.Instance.ShowRewardedVideo(5);
       
    }
    //Reward for Free fuel Refill
    void OnRewardedVideoAdReward()
    {

        Debug.Log("Enter in Video_________________");
        // The fuel dialog stays up until the reward comes, so an ad closed early leaves its
        // choices in place.
        GameObject.Find("FuelRunout").transform.localPosition = new Vector3(900, 0, 6.9f);
        // ExtendTime runs as this move's onComplete, 2 s later, once the dialog reaches local x
        // 200.
        iTween.MoveTo(GameObject.Find("BuyFuelDiaLog"), iTween.Hash("x", 200, "islocal", true, "easeType", iTween.EaseType.linear, "time", 2f, "onComplete", "ExtendTime", "oncompletetarget", gameObject));

        

    }

    // A reloaded scene subscribes its own instance in Start, so this one must leave.
    void OnDestroy()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= OnRewardedVideoAdReward;
    }

    /// <summary>
    /// Grants the refill and undoes every change the fuel-out branch of Update made.
    /// </summary>
    void ExtendTime()
    {
        Debug.Log("Buy Fuel Triggered...");
        GameManager.Instance.timerTime = 100;
        // With FuelEmpty clear and the timer above 1, Update's countdown branch runs again.
        // isFuelReserve stays set, so the warning sound does not replay.
        GameManager.Instance.FuelEmpty = false;

        GameObject.Find("BuyFuelDiaLog").transform.localPosition = new Vector3(900, 0, 6.9f);
        // lapTime is below 1 when fuel runs out, so this gives about 100 s. For example, -0.02
        // becomes 99.98, which Update then copies over timerTime.
        lapTime = lapTime + 100;
        GameManager.Instance.pauseStatus = false;
        speedZero = false;
        Time.timeScale = 1f;

        controlsObj.transform.localPosition = new Vector3(0, 20, 0);
    }
    void showDialog()
    {
        // Each status shows its own text and buttons. A win also stops steering and hides Next
        // after level 10.
        if (gameStatus == "gameover")
        {
            winText.SetActive(false);
            gameOverText.SetActive(true);
            pauseText.SetActive(false);
            resumeBtnObj.SetActive(false);
            nextLevelBtn.SetActive(false);
        }
        else if (gameStatus == "win")
        {
            GameManager.Instance.steeringStatus = false;
            winText.SetActive(true);
            gameOverText.SetActive(false);
            pauseText.SetActive(false);
            resumeBtnObj.SetActive(false);
            nextLevelBtn.SetActive(true);

            if (GameManager.Instance.currentLevel == 10)
            {
                nextLevelBtn.SetActive(false);
            }
            // Stars grade the lapTime left: above 60 gives three, above 40 two, above 10 one, and
            // otherwise none. Example: level 1 starts at 150, so a win after 100 s leaves 50 and
            // earns two stars.
            if (lapTime > 60)
            {
                Debug.Log("Condition 60");
                starObjArry[0].SetActive(true);
                starObjArry[1].SetActive(true);
                starObjArry[2].SetActive(true);
            }
            else if (lapTime > 40)
            {
                Debug.Log("Condition 40");
                starObjArry[0].SetActive(true);
                starObjArry[1].SetActive(true);
                starObjArry[2].SetActive(false);
            }
            else if (lapTime > 10)
            {
                Debug.Log("Condition 40");
                starObjArry[0].SetActive(true);
                starObjArry[1].SetActive(false);
                starObjArry[2].SetActive(false);
            }




            Time.timeScale = 0;
        }
        else if (gameStatus == "pause")
        {

            winText.SetActive(false);
            gameOverText.SetActive(false);
            nextLevelBtn.SetActive(false);
            Time.timeScale = 0;
        }
        // Brings the dialog into view from its hidden x of -900.
        dialogBox.transform.localPosition = new Vector3(0, 0,6);

        if (gameStatus == "gameover")
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }
        else if (gameStatus == "win")
        {
            ConsoliAds.Instance.ShowInterstitial(4);
        }
        else if (gameStatus == "pause")
        {
            ConsoliAds.Instance.ShowInterstitial(2);
        }
        // Leaves time running. pauseGame and gameWin set it to 0 after this call.
        Time.timeScale = 1;
    }

      public void resumeBtn()
    {
        Debug.Log("Resume button clicked !");

        // pauseG is not cleared here.
        GameManager.Instance.pauseStatus = false;

        Time.timeScale = 1;
        AudioListener.pause = false;
        dialogBox.transform.localPosition = new Vector3(-900, 0, 6);
    }
    public void mainMenuBtn()
    {
         AudioListener.pause = false;
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }
    /// <summary>
    /// gameWin already incremented currentLevel, so a replay after a win steps back one to reload
    /// the same level.
    /// </summary>
    public void replayBtn() {

        AudioListener.pause = false;
        if (gameStatus == "win")
        {
            GameManager.Instance.currentLevel--;
        }
        Time.timeScale = 1;
        // Reloading the scene runs Start again, which rebuilds the level from currentLevel.
        Application.LoadLevel(Application.loadedLevel);
    }

    public void Cancel_Video_Dialog() {
        // Deactivates the fuel dialog, unlike SkipBuyFuel, which moves it away.
        GameObject.Find("FuelRunout").SetActive(false);

        gameOver();
    }
    public void NextBtn() {
        AudioListener.pause = false;
        Time.timeScale = 1;
        // Reloads the same scene. The next level comes from currentLevel, which gameWin has
        // already advanced.
        GameManager.Instance.nextlevel = true;
        GameObject.Find("RestartBtn").transform.localPosition = new Vector3(7, GameObject.Find("RestartBtn").transform.position.y, GameObject.Find("RestartBtn").transform.position.z);
        GameObject.Find("MainMenuBtn").transform.localPosition = new Vector3(-7, GameObject.Find("MainMenuBtn").transform.position.y, GameObject.Find("MainMenuBtn").transform.position.z);
        GameObject.Find("NextButton").transform.localPosition = new Vector3(-7, GameObject.Find("MainMenuBtn").transform.position.y, GameObject.Find("MainMenuBtn").transform.position.z);
        Application.LoadLevel(Application.loadedLevel);
    }
    
    public void showHelpScreen() {
        // Opens only when not already paused. pauseStatus then stops Update's countdown.
        if (!(GameManager.Instance.pauseStatus))
        {
            GameManager.Instance.helpEnable = false;
            GameManager.Instance.pauseStatus = true;
            animateDialog(GameObject.Find("HelpScreen"), new Vector3(0, 0, 6));
            GameObject.Find("HelpScreen").transform.localPosition = new Vector3(0, 0, 6);
        }
    }
    /// <summary>
    /// Also called from Start, which is what resets pauseStatus and gameoverStatus when a level
    /// loads.
    /// </summary>
    public void hideHelpScreen() {
        GameObject.Find("HelpScreen").transform.localPosition = new Vector3(-900, 0, 6);
        animateDialog(GameObject.Find("HelpScreen"), new Vector3(-900, 0, 6));
        GameManager.Instance.pauseStatus = false;
        GameManager.Instance.gameoverStatus = false;
    }

    /// <summary>
    /// Freezes time and audio; resumeEnvironment undoes both.
    /// </summary>
    void stopEnvironment() {
        AudioListener.pause = true;
        Time.timeScale = 0;
    }

    void resumeEnvironment() {
        //Enable game to Resume
        Time.timeScale = 1;
        AudioListener.pause = false;
    }

    void animateDialog(GameObject gameObj, Vector3 points) {
    }
}
