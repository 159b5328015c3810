/*
 * Drives a wheel-collider car from on-screen pedal and gear objects, which it finds by name and
 * hits with raycasts from a named camera, using mouse input in the editor and touch input on other
 * platforms. Start finds those objects, sets up a looping idle sound and sets the center of mass,
 * and isGameStarted shows the controls and lets Update run. Each Update rebuilds power and brake
 * from that frame's input and applies them, with the steer angle, to the four colliders. It also
 * spins the visible tyres and changes the pitch of the idle sound. OnCollisionEnter adds damage on
 * the shared game manager with a 0.5 s cooldown that Update ends, and isPaused or isGameOver stop
 * Update's work.
 */
using UnityEngine;

using System;

public class  CarController : MonoBehaviour
{
		public Transform[] frontwheels;
		public Transform[] rearwheels;
		public Transform[] wheels;
		public Transform[] frdisks;
		public Transform[] tyre;
		public Transform[] handle;
		private GameObject car;
		public Vector3 Center_of_Mass;
		public Vector3 Center_of_Mass_Break;
		public float power;
		public float brake;
		public float steer;
		public bool isForwardGear;
		private int keypressed;
		public GameObject gas;
		public GameObject breakpad;
		public GameObject gear;
		public GameObject gear_base;
		private Camera hcamera;
		private bool front;
		private bool back;
		private bool apply_gas;
		private bool apply_brakes;
		private bool isPaused;
		private bool animat;
		CarController carscript;
		Vector3 v3StartRot;
		Vector2 v2Axis;
		float fStartAngle;
		bool flag=false;
		Vector2 lastMousePosition;
 		public float totalRotation;
 		bool reachedMaxRotation;
		bool isMouseUp;
		RuntimePlatform platform;
		RaycastHit hitt;
		public int i;
		
		public GameObject lights;
		public GameObject light1;
		public GameObject light2;
		public float enginePower=30f;
		public float maxSteer=30f;
		public float divider=30f;
		private string gearstring="Forward";
		private RaycastHit hit,hit2;
		private Ray ray;
		private bool isGameOver;
		private WheelHit whit;
		public bool isFourWheelDrive;
		private bool isGameStart;
		public AudioClip sound_carIdle;
		public AudioSource carIdle_audio;
		public AudioClip crashsound;

		/// <summary>
		/// Time of the last counted hit; Update compares it with timeSinceLevelLoad to switch
		/// collisions back on.
		/// </summary>
		private float timeToCollide;
		private bool isCollisionEnable=true;
		private Texture2D handleTexture;

		public GameObject tank;
		private string previousCollider=string.Empty;
		private bool touchDown;

		void Start ()
		{
				timeToCollide = Time.timeSinceLevelLoad;
				isCollisionEnable = true;
				// Update reapplies Center_of_Mass at the top of every frame, and
				// Center_of_Mass_Break replaces it only while braking.
				GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
				isForwardGear = true;
				
				apply_gas = false;
				apply_brakes = false;
				platform=Application.platform;
				carscript=GetComponent<CarController>();
				flag = false;
				isGameStart = false;
				// The controls are found by these exact object names, and Update's raycasts
				// compare hit names against the same strings, so renaming an object breaks both.
				gas = GameObject.Find ("Gas");
				breakpad = GameObject.Find ("Break");
				gear = GameObject.Find ("Gearlevel");
				gear_base = GameObject.Find ("Gear_Base");
				breakpad.transform.localScale = new Vector3 (7.5f, 7.5f, 7f);
				gas.transform.localScale = new Vector3(4f,4f,4f);
				// The last camera named "hcamera" wins; if there is none, hcamera stays null and
				// Update's first ScreenPointToRay throws.
				for (int i=0; i<Camera.allCameras.Length; i++) {
						if (Camera.allCameras [i].name == "hcamera") {
								hcamera = Camera.allCameras [i];
						}
				}
				
				// These override any inspector values; with enginePower 65, a held gas pedal gives
				// 0.6 × 65 = 39 motor torque.
				divider=18;
				enginePower=65;
				//Set Full Driving
				isFourWheelDrive=PlayerPrefs.GetInt("fourwheeldrive")==1;
				//Idle Sound
				sound_carIdle = (AudioClip)Resources.Load("Sounds/Car Idle", typeof(AudioClip));
				//Set Handle
				handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));

				carIdle_audio=transform.gameObject.AddComponent<AudioSource>();
				carIdle_audio.clip=sound_carIdle;
				carIdle_audio.playOnAwake=false;
				carIdle_audio.volume=1;
				carIdle_audio.loop=true;
				// The loop starts after a 2 s delay; the touch path checks isPlaying, so its pitch
				// ramp, which also keeps gas applied, does nothing until then.
				carIdle_audio.PlayDelayed(2);
		}
		
		/// <summary>
		/// True shows the pedals and gear and lets Update handle input; false hides them and makes
		/// Update skip everything, so the colliders keep the last torques they were given.
		/// </summary>
		public void isGameStarted(bool started){
				isGameStart=started;
				gas.SetActive (started);
				breakpad.SetActive (started);
				gear.SetActive (started);
				gear_base.SetActive (started);

		}

		void Update ()
		{
				// Nothing below runs while paused, after game over or before the start, so no
				// torque changes happen in those states.
				if (!isPaused && !isGameOver && isGameStart) {
						// A touch position overrides the mouse position here; both branches below
						// build the ray again anyway.
						ray = hcamera.ScreenPointToRay (Input.mousePosition);
						if (Input.touchCount > 0) {
								ray = hcamera.ScreenPointToRay (Input.GetTouch (0).position);
						}
						GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
						gas.transform.localRotation = Quaternion.Euler (90, 180, 0);
						breakpad.transform.localRotation = Quaternion.Euler (90, 180, 0);
						// These are zeroed each frame, so torque comes only from this frame's
						// apply_gas and apply_brakes; those flags persist between frames until a
						// release clears them.
						power = 0f;
						brake = 0f;
						int j;
						Touch touch;
						int tempTouch = Input.touchCount;
						if (tempTouch == 0) {
								// On mobile, lifting every finger releases both pedals, even when
								// no Ended phase landed on a pedal.
								if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer) {
										power = 0;
										brake = 0;
										apply_brakes = false;
										apply_gas = false;
								}
						}
						touchDown = false;
						if (platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor) {
								ray = hcamera.ScreenPointToRay (Input.mousePosition);
								if (Physics.Raycast (ray, out hit)) {
										// Gas follows the held button on every frame, while brake
										// and gear react only on the press frame; the brake then
										// stays on through apply_brakes until release.
										if (Input.GetMouseButton(0) && hit.collider.gameObject.name.Equals("Gas")){
												apply_gas=true;
												apply_brakes=false;
										}	
						
										//touch down.............................
										if(Input.GetMouseButtonDown(0)){
												if (hit.collider.gameObject.name.Equals ("Break")) {
														apply_brakes=true;
														apply_gas=false;
												}
												if (hit.collider.gameObject.name.Equals ("Gearlevel")) {
														// The gear toggles once per press, and the animation
														// played depends on the gear being left.
														if(isForwardGear){
																hit.collider.gameObject.GetComponent<Animation>().Play("GearDownAnimation");
														}else{
																hit.collider.gameObject.GetComponent<Animation>().Play("GearUpAnimation");
														}
														isForwardGear=!isForwardGear;
												}
										}
										//touch up................................
										if(Input.GetMouseButtonUp(0) && Physics.Raycast (ray, out hit)){
												if (hit.collider.gameObject.name.Equals ("Gas") || hit.collider.gameObject.name.Equals ("Break")) {
														power = 0;
														brake = 0;
														apply_brakes = false;
														apply_gas = false;
												}
										}
								}
								// A release off the pedals, or over nothing, lets go of them too.
								if(Input.GetMouseButtonUp(0)){
										apply_brakes = false;
										apply_gas = false;
								}
								if(touchDown){
										if(carIdle_audio.pitch<=1.4f){
												carIdle_audio.pitch=carIdle_audio.pitch+0.01f;
										}
								
								}else if(!touchDown){
										if(carIdle_audio.pitch>1){
												carIdle_audio.pitch=carIdle_audio.pitch-0.02f;
										}else if(carIdle_audio.pitch<0){
												carIdle_audio.pitch = 0f;
										}
								}
						} else {
								bool flagTouch = false;
								// Each touch is tested separately, so one finger can hold gas
								// while another presses brake or gear; the last pedal pressed in
								// this frame wins.
								for (j=0; j<tempTouch && !isGameOver; j++) {
										touch = Input.GetTouch (j);
										ray = hcamera.ScreenPointToRay (touch.position);
										if (Physics.Raycast (ray, out hit)) {
								
												if (touch.phase == TouchPhase.Began) {
														//touch down.............................
														if (hit.collider.gameObject.name.Equals ("Gas")) {
																apply_gas = true;
																apply_brakes = false;
														}
														if (hit.collider.gameObject.name.Equals ("Break")) {
																apply_brakes = true;
																apply_gas = false;
																lights.SetActive(true);
														}
														if (hit.collider.gameObject.name.Equals ("Gearlevel")) {
																if(isForwardGear){
																		hit.collider.gameObject.GetComponent<Animation>().Play("GearDownAnimation");
																}else{
																		hit.collider.gameObject.GetComponent<Animation>().Play("GearUpAnimation");
																}
																isForwardGear=!isForwardGear;
														}
												}

												// Ending a touch on either pedal releases both
												// pedals and turns off the brake lights.
												if (touch.phase == TouchPhase.Ended) {
														if (hit.collider.gameObject.name.Equals ("Gas") || hit.collider.gameObject.name.Equals ("Break")) {
																lights.SetActive(false);
													
																power = 0;
																brake = 0;
																apply_brakes = false;
																apply_gas = false;
														}
												}
										}
								}

								touchDown = false;
								// This second pass only asks whether any finger is currently on
								// Gas; the answer drives the engine pitch and keeps gas applied.
								for ( j = 0; j < tempTouch&&!isGameOver; j++)
								{
										touch = Input.GetTouch(j);
										ray=hcamera.ScreenPointToRay(touch.position);
										if(Physics.Raycast(ray,out hit) && hit.collider.gameObject.name.Equals("Gas")){
												touchDown=true;
												break;
										}
								}
								// While gas is held, the pitch climbs 0.01 per frame until it
								// passes 1.4; when gas is not held, it falls 0.02 per frame while
								// it is at or above 1. For example, from 1.0 it takes about 40
								// frames of holding to reach 1.4.
								if(carIdle_audio.isPlaying && touchDown){
										if(carIdle_audio.pitch<=1.4f){
												carIdle_audio.pitch=carIdle_audio.pitch+0.01f;
												apply_gas=true;
												apply_brakes=false;
										}
								}else if(carIdle_audio.isPlaying && !touchDown && carIdle_audio.pitch>=1){
										carIdle_audio.pitch=carIdle_audio.pitch-0.02f;
										power = 0;
										brake = 0;
										apply_gas=false;
								}
						}
						// Gas takes precedence: if both flags are set, only gas applies, so the
						// brakes work only while apply_gas is false.
						if (apply_gas) {
								gas.transform.localRotation = Quaternion.Euler (65, 180, 0);
								if (isForwardGear) {
										// The sign follows the gear and is later scaled by
										// enginePower, so reverse gives -39 with the values set in
										// Start.
										power = 0.6f;
								} else {
										power = -0.6f;
								}
						} else if (apply_brakes) {
								breakpad.transform.localRotation = Quaternion.Euler (65, 180, 0);
								// Update restores Center_of_Mass at the top of the next frame, so
								// this offset lasts only while braking.
								GetComponent<Rigidbody>().centerOfMass = Center_of_Mass_Break;
								// Brake torque scales with mass: a 1000 kg body gets 90.
								brake = GetComponent<Rigidbody>().mass * 0.09f;
						}
						power *= enginePower;

						// A value of 0, which is also what a missing key returns, uses the steer
						// field set from outside; any other value steers by tilt, so
						// acceleration.x of 0.5 gives 10 degrees.
						if(PlayerPrefs.GetInt("steering") == 0){
								GetCollider(0).steerAngle = steer;
								GetCollider(1).steerAngle = steer;
						}else{
								GetCollider(0).steerAngle = Input.acceleration.x*20;
								GetCollider(1).steerAngle = Input.acceleration.x*20;
						}
						// Wheel indices 0 and 1 are front and steer; 2 and 3 are rear and always
						// driven. Front motor torque is set only when four-wheel drive is on, and
						// braking cuts it on all four.
						if (brake > 0) {
								GetCollider (0).brakeTorque = brake;
								GetCollider (1).brakeTorque = brake;
								GetCollider (2).brakeTorque = brake;
								GetCollider (3).brakeTorque = brake;
								GetCollider (0).motorTorque = 0;
								GetCollider (1).motorTorque = 0;
								GetCollider (2).motorTorque = 0;
								GetCollider (3).motorTorque = 0;
						} else {
								GetCollider (0).brakeTorque = 0;
								GetCollider (1).brakeTorque = 0;
								GetCollider (2).brakeTorque = 0;
								GetCollider (3).brakeTorque = 0;
								GetCollider (2).motorTorque = power;
								GetCollider (3).motorTorque = power;

								if (isFourWheelDrive) {
										GetCollider (0).motorTorque = power;
										GetCollider (1).motorTorque = power;
								}
						}
						// The front disk visuals copy each collider's steer angle so the wheels
						// turn on screen.
						frdisks [0].localRotation = Quaternion.Euler (0, GetCollider (0).steerAngle, 0);
						frdisks [1].localRotation = Quaternion.Euler (0, GetCollider (1).steerAngle, 0);
						// rpm × 6 gives degrees per second (360 / 60); at 100 rpm and a 0.02 s
						// frame, the tyre turns 12 degrees.
						tyre [0].Rotate (GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0);
						tyre [1].Rotate (GetCollider (1).rpm * 6 * Time.deltaTime, 0, 0);
						tyre [2].Rotate (GetCollider (2).rpm * 6 * Time.deltaTime, 0, 0);
						tyre [3].Rotate (GetCollider (3).rpm * 6 * Time.deltaTime, 0, 0);
						// Switches damage back on 0.5 s after the last counted hit.
						if (((Time.timeSinceLevelLoad - timeToCollide) > 0.50f) && !isCollisionEnable) {
								isCollisionEnable = true;
						}
				}
				
		}
		void OnCollisionEnter (Collision collision)
		{
				// One damage per hit; further hits are ignored until Update re-enables collisions 0.5 s later.
				if (isCollisionEnable) {
						isCollisionEnable = false;
						timeToCollide = Time.timeSinceLevelLoad;
						GameManager.Instance.damagePlayer++;
						// PlayOneShot layers the crash sound over the idle loop on the same source
						// without stopping the loop.
						carIdle_audio.PlayOneShot (crashsound);
				}
		}
		public void stopAllSounds(){
				carIdle_audio.Stop();
		}

		WheelCollider GetCollider (int n)
		{
				// The component is fetched on every call; wheels needs entries 0 to 3, each
				// carrying a WheelCollider.
				return wheels [n].gameObject.GetComponent<WheelCollider> ();
		}
		
		/// <summary>
		/// Locks all four wheels with torque of mass × 0.9, ten times the driving brake, and cuts
		/// motor torque on all four.
		/// </summary>
		private void Pause (bool val)
		{
				// Only isPaused stops Update; after resume, the next frame without braking zeroes
				// these brake torques and reapplies motor torque.
				isPaused = val;
				power = 0f;
				brake = 0f;
				apply_brakes = false;
				apply_gas = false;
				GetCollider (0).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;
				GetCollider (1).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;
				GetCollider (2).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;
				GetCollider (3).brakeTorque = GetComponent<Rigidbody>().mass * 0.9f;
				GetCollider (0).motorTorque = 0;
				GetCollider (1).motorTorque = 0;
				GetCollider (2).motorTorque = 0;
				GetCollider (3).motorTorque = 0;
		}
		
		void SetGameOverWithCrash (bool val)
		{
				// True stops all of Update's work, and nothing in this class sets it back.
				isGameOver = val;
		}
		
		private bool isTouchDown ()
		{
				// These three helpers look only at the first touch and at its phase in this frame.
				if (Input.touchCount > 0) {
						if (Input.GetTouch (0).phase == TouchPhase.Began) {
								return true;
						}
				}
				return false;
		}
		
		private bool isTouchMoved ()
		{
				if (Input.touchCount > 0) {
						if (Input.GetTouch (0).phase == TouchPhase.Moved) {
								return true;
						}
				}
				return false;
		}
		
		private bool isTouchEnded ()
		{
				if (Input.touchCount > 0) {
						if (Input.GetTouch (0).phase == TouchPhase.Ended) {
								return true;
						}
				}
				return false;
		}

}
