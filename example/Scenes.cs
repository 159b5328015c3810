// The host's scene builders: the game's four scenes built in code, as the engine would load them
// from its scene files, with the objects the scripts find, their public fields filled and the
// components they get. Positions are plain: markers and dialogs only need to be apart.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// The keys are the level indices LoadLevel takes, and each load reruns the builder,
		// creating its objects afresh.
		Engine.Scenes[0] = MainMenu;
		Engine.Scenes[1] = TrackSelection;
		Engine.Scenes[2] = DeliveryGame;
		Engine.Scenes[3] = PoliceBusLevel;
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.Objects, so it is in the scene, and
	/// active, as soon as it is made.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Names count from 1, so Many("Lock", 3) gives Lock1, Lock2 and Lock3 at indices 0 to 2, all
	/// at the origin.
	/// </summary>
	static GameObject[] Many(string prefix, int count) { return Enumerable.Range(1, count).Select(i => Obj(prefix + i)).ToArray(); }

	static void Objs(params string[] names) { foreach (string n in names) Obj(n); }

	static void Sounds(params string[] names) { foreach (string n in names) Obj(n).AddComponent<AudioSource>(); }

	/// <summary>
	/// Returns the new component so its fields can be set on the spot.
	/// </summary>
	static T With<T>(GameObject o) where T : Component, new() { return o.AddComponent<T>(); }

	/// <summary>
	/// The box is centred on the object's position, and a trigger box makes Engine.Overlaps send
	/// trigger messages instead of collision ones.
	/// </summary>
	static BoxCollider Box(GameObject o, float x, float y, float z, bool trigger = false)
	{
		BoxCollider box = o.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	static void MainMenu()
	{
		// All three scripts share MainObject, so a SendMessage to it reaches each one that has the
		// method.
		GameObject main = Obj("MainObject");
		With<MainMenuScript>(main);
		With<Main_Object>(main);
		With<FreeAds>(main);
		Objs("HelpScreen", "ExitDialog", "RateUsDialog", "NewUpdate", "Player");
		Sounds("MM_ButtonClick");
		With<UIAllignemntScript>(Obj("Canvas"));
	}

	static void TrackSelection()
	{
		SelectionScript selection = With<SelectionScript>(Obj("Selection"));
		selection.lockArray = Many("Lock", 10);
		// Lock1 starts inactive, and GameObject.Find does not return it.
		selection.lockArray[0].SetActive(false);
		selection.storyBoard = Many("StoryBoard", 10);
		Objs("LoadingBarUpper", "BackLoading");
		Sounds("SM_ButtonSound");
	}

	static GameObject Vehicle(string name, float x)
	{
		// Vehicles sit at y 10 on x 0, 100 and 200, so their 3x3x8 boxes never touch each other.
		GameObject v = Obj(name, x, 10, 0);
		With<Rigidbody>(v).mass = 1500;
		Box(v, 3, 3, 8);
		CarController car = With<CarController>(v);
		car.wheels = Enumerable.Range(0, 4).Select(i => { GameObject w = Obj(name + "Wheel" + i, x, 9, 0); With<WheelCollider>(w); return w.transform; }).ToArray();
		car.frdisks = car.wheels.Take(2).ToArray();
		// tyre is the same array as wheels, not a copy, so a change to one element shows in both.
		car.tyre = car.wheels;
		car.lights = Obj(name + "BrakeLights");
		car.crashsound = new AudioClip { name = "Crash" };
		UpdateText text = With<UpdateText>(v);
		// SpeedText and TimerText must exist before Vehicle runs; otherwise Find returns null and
		// GetComponent throws, which is why DeliveryGame creates them first.
		text.speedText = GameObject.Find("SpeedText").GetComponent<Text>();
		text.timeText = GameObject.Find("TimerText").GetComponent<Text>();
		return v;
	}

	static void DeliveryGame()
	{
		With<Text>(Obj("SpeedText"));
		With<Text>(Obj("TimerText"));
		// hcamera and the pedals sit near y -1000, away from the world. Through ScreenPointToRay,
		// screen point (3, 0) gives a ray from (3, -1000, 0) along +z that meets Break's box at
		// distance 4.5, and point (-3, -3) meets Gear_Base.
		With<Camera>(Obj("hcamera", 0, -1000, 0));
		Box(Obj("Gas", 0, -1000, 5), 2, 2, 1);
		Box(Obj("Break", 3, -1000, 5), 2, 2, 1);
		GameObject gear = Obj("Gearlevel", -3, -1000, 5);
		Box(gear, 2, 2, 1);
		With<Animation>(gear);
		Box(Obj("Gear_Base", -3, -1003, 5), 2, 2, 1);
		// The wall spans x -10 to 10 and z -40.5 to -39.5, so the tanker's 8-long box reaches it
		// once its position z falls to -35.5.
		Box(Obj("Wall", 0, 10, -40), 20, 5, 1);
		GameObject tanker = Vehicle("MilkTankerPlayer", 0), truck = Vehicle("TruckPlayer", 100), van = Vehicle("MilkVanPlayer", 200);
		GameObject camera = Obj("Camera");
		With<Camera>(camera);
		With<RCCCarCamera>(camera);
		GameObject animationCamera = Obj("AnimationCamera");
		With<Camera>(animationCamera);
		Objs("FL", "RR", "DialogBox", "GameOverText", "WinText", "PauseText", "NextButton", "ResumeBtn", "RestartBtn", "MainMenuBtn",
			"HelpScreen", "BuyFuelDiaLog", "FuelRunout", "LevelProBar", "ResettingObject",
			"ToturialAcc", "ToturialBrake", "ToturialSpeedo", "ToturialSteering", "ToturialMap");
		Sounds("FuelSound", "GameOverSound", "WinSound", "ReachDryportSound", "MilkPouringSound");
		With<Animation>(Obj("MilkMan_VanAnimation"));
		With<Animation>(Obj("ManMilkAnimation"));

		// Stop markers: levels 1, 2, 3 and 5 stop once, at their gameLevelsObj entry, placed ahead of
		// the level's vehicle; the other levels' stops are allLevelsArry blocks (4: 0-3, 6: 4-6,
		// 7: 7-8, 8: 9-10, 9: 11-15, 10: 16-21).
		GameObject[] levels = Many("Level", 10);
		// Index i is level i + 1, and the null at index 3 leaves level 4's entry as the plain
		// Level4 object from Many.
		float[][] singleStops = { new float[] { 0, 10, 60 }, new float[] { 100, 10, 60 }, new float[] { 0, 10, 60 }, null, new float[] { 619, 10.5f, 244.3f } };
		for (int i = 0; i < 5; i++)
			if (singleStops[i] != null) levels[i] = Marker(singleStops[i][0], singleStops[i][1], singleStops[i][2]);
		// There are 22 markers, indices 0 to 21, from x 1000 to 1840, spaced 40 apart so their
		// 10-wide boxes never overlap. All are named DryPort, as are the single-stop markers, so
		// Find("DryPort") gives the earliest-made active one.
		GameObject[] stops = Enumerable.Range(0, 22).Select(i => Marker(1000 + 40 * i, 10, 1000)).ToArray();

		GameLogicScript logic = With<GameLogicScript>(Obj("GameLogic"));
		logic.truckObj = truck;
		logic.milkVanObj = van;
		logic.milkTankerObj = tanker;
		logic.gameLevelsObj = levels;
		logic.allLevelsArry = stops;
		logic.levelCompleteBarObj = Obj("LevelCompleteBar");
		logic.milkParticle = Obj("MilkParticle");
		logic.controlsObj = Obj("Controls");
		logic.milkTankerdummy = Obj("MilkTankerDummy");
		logic.animationCamera = animationCamera;
		logic.mainCamera = camera;
		logic.starObjArry = Many("Star", 3);

		LoadingNextLevel loading = With<LoadingNextLevel>(Obj("LoadingManager"));
		loading.levelpre = Obj("LevelPre");
		// LevelPre starts inactive, so GameObject.Find does not return it.
		loading.levelpre.SetActive(false);
		loading.storyBoarad = Many("NextStoryBoard", 10);
		Obj("LoadingNextLevel");

		With<Look>(Obj("Arrow")).directionalArrow = Enumerable.Range(0, 10).Select(i => Obj("ArrowTarget" + (i + 1), 100 * (i + 1), 0, 500)).ToArray();
		With<LevelPins>(Obj("LevelPins"));
		Objs("BankPin", "MallPin", "ParkPin", "PoliceStationPin");
		With<ShakeCar>(Obj("ShakeCar"));
		With<Rotate>(Obj("Rotate"));
		With<RotateW>(Obj("RotateW"));
		MovePopulation walker = With<MovePopulation>(Obj("Walker", 0, 0, -500));
		walker.destPoint = Obj("WalkerPoint", 10, 0, -500);
		walker.time = 2;
		GameObject billboard = Obj("Billboard");
		With<Renderer>(billboard);
		ChangeTexture texture = With<ChangeTexture>(billboard);
		texture.texNew = new Texture { name = "BillboardTexture" };
		texture.matNew = new Material { name = "BillboardMaterial" };
		// The toggle's trigger box lies at z -300, apart from the vehicles at z 0, so it only
		// fires once a vehicle is moved or driven there.
		GameObject toggle = Obj("ToggleObject", 0, 10, -300);
		With<Renderer>(toggle);
		Box(toggle, 10, 5, 10, true);
		With<ToggleObjectTrigger>(toggle);
		RouterLightsOn lights = With<RouterLightsOn>(Obj("PoliceLights"));
		lights.routerBlueLightOn = Obj("BlueLightOn");
		lights.routerRedLightOn = Obj("RedLightOn");
	}

	static GameObject Marker(float x, float y, float z)
	{
		GameObject port = Obj("DryPort", x, y, z);
		Box(port, 10, 5, 10, true);
		With<TargetOnTrigger>(port);
		return port;
	}

	static void PoliceBusLevel()
	{
		Objs("BackWord", "DialogBox", "Forward", "FuelRunout", "GameOverText", "HelpScreen", "Loaded", "Luguage", "MC fbx1", "MainMenuBtn",
			"Manual", "NextButton", "Paddle", "PauseText", "PoliceAlarmOFF", "PoliceAlarmOn", "RestartBtn", "ResumeBtn", "SpeedMeter", "TimerTxt",
			"ToturialAcc", "ToturialBrake", "ToturialSetting", "ToturialSpeedo", "ToturialSteering", "ToturialTransmision", "WinText", "barreer");
		Sounds("BoxSound", "FuelSound", "GameOverSound", "NeedAssistanceSound", "SirenSound", "WinSound");
		Obj("WheelFL", 0, 1, 2);
		Obj("WheelRR", 0, 1, -2);
		// BusPlayer's 10-long box is centred at z 0, so it reaches this 20-deep trigger (z 90 to
		// 110) once the bus's position z gets to 85.
		Box(Obj("DryPort", 0, 1, 100), 20, 5, 20, true);
		GameObject camera = Obj("Camera");
		With<Camera>(camera);
		With<RCCCarCamera>(camera);
		GameObject carPlayer = Obj("CarPlayer", 150, 1, 0);
		Box(carPlayer, 2, 2, 4);
		With<WheelRotate>(carPlayer);

		Controlls controls = With<Controlls>(Obj("Controlls"));
		controls.busPlayerObj = Obj("BusPlayer", 0, 1, 0);
		controls.carBunkerPlayerObj = Obj("CarBunkerPlayer", 50, 1, 0);
		controls.playerTruckObj = Obj("TruckPlayer", 100, 1, 0);
		// The three vehicles' solid 3x3x10 boxes, 50 apart along x, and CarPlayer's box at x 150
		// start with nothing touching.
		foreach (GameObject vehicle in new[] { controls.busPlayerObj, controls.carBunkerPlayerObj, controls.playerTruckObj }) Box(vehicle, 3, 3, 10);
		controls.carPlayerObj = carPlayer;
		controls.cameraArray = Enumerable.Range(1, 3).Select(i => { GameObject c = Obj("Camera" + i); With<Camera>(c); return c; }).ToArray();
		controls.mainCamera = camera;
		controls.mapCamera = Obj("MapCamera");
		controls.animationCamera = Obj("AnimationCamera");
		With<Camera>(controls.animationCamera);
		controls.carParkingArry = Many("ParkedCars", 10);
		controls.loadNextLevelArry = Many("LoadNextLevel", 10);
		controls.routerLights = Many("RouterLight", 2);
		// Nineteen figures run from Figure0 at x 2000 to Figure18 at x 2180, at z 2000, far from
		// every vehicle. Each trigger box fires Detect_Prison_Police_Collision.OnTriggerEnter when
		// a box whose object's name contains "Player" moves into it.
		controls.prison_And_Police_Array = Enumerable.Range(0, 19).Select(i =>
		{
			GameObject figure = Obj("Figure" + i, 2000 + 10 * i, 1, 2000);
			With<Animation>(figure);
			// splineMove starts disabled, so the engine runs neither its Start nor its Update
			// until it is enabled.
			With<splineMove>(figure).enabled = false;
			Box(figure, 1, 2, 1, true);
			With<Detect_Prison_Police_Collision>(figure);
			return figure;
		}).ToArray();
		controls.storyBoardArry = Many("StoryBoard", 10);
		controls.fireFlame = Obj("FireFlame");
		controls.SmokeParticles = Obj("SmokeParticles");
		controls.busFalme = Obj("BusFlame");
		controls.busSmoke = Obj("BusSmoke");
		controls.starObjArry = Many("Star", 3);
		// Story boards and stars start hidden, and GameObject.Find skips them.
		foreach (GameObject shownLater in controls.storyBoardArry.Concat(controls.starObjArry)) shownLater.SetActive(false);
		controls.levelCompleteBarObj = Obj("LevelCompleteBar");
		controls.directionalArrowArry = Many("DirectionalArrow", 3);

		RouterLights_Class router = With<RouterLights_Class>(Obj("RouterLights"));
		router.routerBlueLight = Obj("RouterBlueLight");
		router.routerRedLight = Obj("RouterRedLight");
	}
}
