/*
 * Runs one helicopter rescue level. Start reads the saved score, the chosen helicopter index and
 * the current level from PlayerPrefs, shows the matching terrain and places the helicopter. Update
 * then drives a two-phase state machine. In phase 1 the player flies near the level's animal,
 * lowers the rope until the container hits, steers the animal in, and winches it back up. In phase
 * 2 they fly to the hospital and lower the cage again to win. Static flags on other classes and
 * the restrict counters, which latch each one-shot step, carry the progress; UI buttons call the
 * public methods.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class gameplay: MonoBehaviour
{
#region Variables

	/// <summary>
	/// Looked up once in Start by type; the door itself is driven through the static
	/// DoorMovement.moveDoorUp flag.
	/// </summary>
	DoorMovement movement;
	public GameObject pnl_onScreen, pnl_success, pnl_failure, pnl_pause;
	public Slider heliSpeed;
	public GameObject heliControls;
	public Text winScore;
	public Text _time;

	public GameObject[] Terrain;

	public GameObject[] SPsnow;
	public GameObject[] SPsavanna;
	public GameObject[] SPjungle;

	bool completed;
	public GameObject[] Heli;

	public GameObject[] levels;

	public GameObject[] sPositions;
	public GameObject mainCamera;

	public GameObject[] animalSnow;
	public GameObject[] animalSavanna;
	public GameObject[] animalJungle;

	public GameObject btn_ElongateRope, btn_ShortenRope;
	public GameObject[] rope;
	public GameObject[] CagePosition;
	public GameObject[] Cage;

	Vector3 ropeStartScale;
	private float distance;
	/// <summary>
	/// Static, so it outlives a scene reload; Start resets it to false so a restarted level does
	/// not begin already in range.
	/// </summary>
	public static bool isInrange = false;
	
	/// <summary>
	/// Each restrict counter latches one block in Update so it runs on a single frame only, even
	/// though its condition stays true afterwards. Start zeroes them all.
	/// </summary>
	int restrict = 0;
	int restrict2 = 0;
	int restrict3 = 0;
	int restrict4 = 0;
	int restrict5 = 0;
	int score;
	bool isContainerBackAtTop;
	
	float clinicDistance;
	public GameObject Hospital;
	bool isClinicInrange = false;
	float y;
	/// <summary>
	/// 1 while catching the animal, 2 while carrying it to the hospital; the Update blocks check it
	/// so phase 1 steps cannot fire again after delivery begins.
	/// </summary>
	int phase;
	/// <summary>
	/// Set on success to stop the on-screen timer.
	/// </summary>
	bool game_Over;
	/// <summary>
	/// Zero-based level index, used both to pick the terrain and to index animalSnow, so animalSnow
	/// needs at least as many entries as there are levels.
	/// </summary>
	int indexLevel;
#endregion



	/// <summary>
	/// Order matters here: the helicopter and rope for inappurchase.count must exist before the
	/// rope's starting scale is read, and every animal is set to a neutral state before only the
	/// current one gets its pointing arrow.
	/// </summary>
	void Start ()
	{
		allAds.chartboostAdsInter ();
		//---------The stuff we needed to be off at start
		pnl_pause.SetActive (false);
		pnl_failure.SetActive (false);
		pnl_success.SetActive (false);
		int tempScore = PlayerPrefs.GetInt ("_db_score");
		print ("Score gameplay" + tempScore);
		winScore.text = tempScore.ToString ();
		for (int i=0; i<Heli.Length; i++) {
			Heli [i].SetActive (false);
		}
		// inappurchase.count selects which helicopter, rope, cage and cage anchor are used
		// throughout; all those arrays must share the same ordering.
		Heli [inappurchase.count].SetActive (true);
		
		
		//--------------------
		
		for (int i=0; i<Terrain.Length; i++) {
			Terrain [i].SetActive (false);
		}
		indexLevel = PlayerPrefs.GetInt ("CurrentLevel");

		// Saved levels count from 1, so CurrentLevel 1 becomes index 0. The tiers below then use
		// snow for indexes 0–6, savanna for 7–16 and jungle above 16; CurrentLevel 8 gives index
		// 7, the savanna terrain.
		indexLevel = indexLevel - 1;

	
		print("Level Manager Argument: " + indexLevel);

		
	
		if (indexLevel < 7) {
			Terrain [0].SetActive (true);
			
			int ran = 0;
			Random.Range (0,3);
			// ran is 0, so the helicopter is placed at the first spawn point of the terrain's
			// array.
			Heli [inappurchase.count].transform.position = SPsnow [ran].transform.position;
			
			Heli [inappurchase.count].transform.rotation = SPsnow [ran].transform.rotation;
	
			
		} else if (indexLevel >= 7 && indexLevel <= 16) {
			Terrain [1].SetActive (true);
			int ran = 0;
			Random.Range (0, 3);
			Heli [inappurchase.count].transform.position = SPsavanna [ran].transform.position;
			Heli [inappurchase.count].transform.rotation = SPsavanna [ran].transform.rotation;
	
			
		} else if (indexLevel > 16) {
			Terrain [2].SetActive (true);
			
			int ran = 0;
			Random.Range (0, 3);
			Heli [inappurchase.count].transform.position = SPjungle [ran].transform.position;
			Heli [inappurchase.count].transform.rotation = SPjungle [ran].transform.rotation;
	
			
		}


		phase = 1;
		
		ropeStartScale = rope [inappurchase.count].transform.localScale;
		
		
		restrict = 0;
		restrict2 = 0;
		restrict3 = 0;
		restrict4 = 0;
		restrict5 = 0;
		movement = FindObjectOfType (typeof(DoorMovement)) as DoorMovement;
		
		isInrange = false;// for detecting whether the player has entered inrange for catching animal
		isContainerBackAtTop = false;
		
		btn_ElongateRope.SetActive (false);
		btn_ShortenRope.SetActive (false);
		
		Time.timeScale = 1f;
		
		isClinicInrange = false; // for detecting whether the player has entered inrange for releasing animal
		game_Over = false;
		
		// Every helicopter is turned off again here and only the selected one is re-enabled at the
		// end of Start.
		for (int i=0; i<Heli.Length; i++) {
			Heli [i].SetActive (false);
		}
		for (int i=0; i<levels.Length; i++) {
			levels [i].SetActive (false);
		}
		
		// Hangs the cage 1.1 local units below its anchor; ElongateRope and ShortenRope reapply
		// the same offset after each rope change.
		this.Cage [inappurchase.count].transform.position = CagePosition [inappurchase.count].transform.position;
		this.Cage [inappurchase.count].transform.localPosition -= new Vector3 (0, 1.1f, 0);
		
		for (int i=0; i<animalSnow.Length; i++) {
			animalSnow [i].transform.FindChild ("Camera").gameObject.SetActive (false);
			
			animalSnow [i].transform.FindChild ("Move_Turn_Joystick").gameObject.SetActive (false);
			
			
			
			animalSnow [i].GetComponent<JoystickEvent> ().enabled = false;
			
			
			
			
			animalSnow [i].transform.FindChild ("Arrow").gameObject.SetActive (false);
			
			
			
			animalSnow [i].transform.FindChild ("PointingArrow").gameObject.SetActive (false);
			
			animalSnow [i].SetActive (true);
		}
		
		// Only the current level's animal shows the pointer that guides the player to it.
		animalSnow[indexLevel].transform.FindChild ("PointingArrow").gameObject.SetActive (true);
		
		Heli [inappurchase.count].SetActive (true);
	
	}


	void Update ()
	{
		
		if (!game_Over) {
			
			
			
			// Rounds up, so 12.3 seconds shows as 13. timeSinceLevelLoad follows Time.timeScale,
			// so the count stops while paused or after a crash.
			_time.text = Mathf.CeilToInt (Time.timeSinceLevelLoad).ToString ();
			
			
		}
		
	
		if (ContainerCollision.isHeliCrashed) {
			pnl_onScreen.SetActive (false);
			pnl_failure.SetActive (true);
			
		
			animalSnow [indexLevel].SetActive (false);
			Time.timeScale = 0;
			// The flag is static and survives into later frames and scenes, so clearing it makes
			// this failure block run once.
			ContainerCollision.isHeliCrashed = false; // to just empty the flag for next uses
		}
		
		
		distance = Vector3.Distance (Heli [inappurchase.count].transform.position, animalSnow[indexLevel].transform.position);
	
		
		// 70 units is the catch radius. isInrange is never cleared in Update, so once set it stays
		// true for the rest of the level.
		if (distance < 70f && phase == 1) {
			
			Debug.Log ("You have entered in American Airspace");
			isInrange = true;
		}
		
		// While hovering in range and before the container lands, flight is disabled and the cage
		// body is frozen so that only the rope buttons move it.
		if (isInrange && !ContainerCollision.hasContainerHitted && phase == 1) {
			btn_ElongateRope.SetActive (true);
			Heli [inappurchase.count].GetComponent<move> ().enabled = false;
			this.Cage [inappurchase.count].transform.FindChild ("Rectangle020").gameObject.GetComponent<Rigidbody> ().constraints = 
													RigidbodyConstraints.FreezeRotation 
													| RigidbodyConstraints.FreezePositionX 
													| RigidbodyConstraints.FreezePositionY
													| RigidbodyConstraints.FreezePositionZ;
		}
		
		
		// One-shot on the container's first hit: opens the door, zeroes and hides the flight
		// controls, and after a two-second delay hands the camera and joystick to the animal.
		if (ContainerCollision.hasContainerHitted && !AnimalPark.isAnimalParked && !ContainerCollision.isHeliCrashed && restrict == 0 && phase == 1) {
			
			restrict++;
			
			
			DoorMovement.moveDoorUp = true;
			print ("Gar Bar Executing");
			heliSpeed.value = 0;
			Fn_HeliControlsOff ();
			StartCoroutine (AnimalControlsOn ());
			
			btn_ElongateRope.SetActive (false);
		}
		
		// Runs once the animal is parked: closes the door, returns to the main camera and parents
		// the animal to the cage so it rides along when the rope is shortened.
		if (AnimalPark.isAnimalParked && !isContainerBackAtTop && phase == 1 && restrict2 == 0) {
			
			restrict2++;
			
			
			btn_ShortenRope.SetActive (true);
			print ("Condition");
			
			DoorMovement.moveDoorUp = false;
		
			HeliLookAt.num = 1;
			
			animalSnow [indexLevel].transform.FindChild ("Camera").gameObject.SetActive (false);
			mainCamera.SetActive (true);
			
			
			animalSnow[indexLevel].transform.SetParent (this.Cage [inappurchase.count].transform);
			
			// Level indexes 10 to 14 keep their scale; every other animal grows by 0.25 on each
			// axis once caged.
			if (indexLevel >= 10 && indexLevel <= 14) {
				
			} else {
				animalSnow[indexLevel].transform.localScale += new Vector3(0.25f, 0.25f, 0.25f);
			}
		
			
			Fn_AllAnimalControlsOff ();
			
		}
		
		// Fires when ShortenRope reports the cage is fully up; flight returns and phase 2 starts.
		// The camera is switched off and on again straight away.
		if (isContainerBackAtTop && !isClinicInrange && phase == 1 && restrict4 == 0) {
		
			
			restrict4++;
			
		
			Fn_HeliControlsOn ();
			Heli [inappurchase.count].GetComponent<move> ().enabled = true;
			
			mainCamera.SetActive (false);
			mainCamera.SetActive (true);
			
			btn_ShortenRope.SetActive (false);
			
			phase = 2;
			
		}



		clinicDistance = Vector3.Distance (Heli [inappurchase.count].transform.position, Hospital.transform.position);


		// 80 units is the drop-off radius around the hospital.
		if (clinicDistance < 80f && phase == 2) {
			
			Debug.Log ("You have entered in German Airspace");
			isClinicInrange = true;
		}
		
		if (isClinicInrange && phase == 2 && !ContainerCollision.hasContainerHittedClinic) {
			btn_ElongateRope.SetActive (true);
			this.Cage [inappurchase.count].transform.FindChild ("Rectangle020").gameObject.GetComponent<Rigidbody> ().constraints = 
													RigidbodyConstraints.FreezeRotation 
													| RigidbodyConstraints.FreezePositionX 
													| RigidbodyConstraints.FreezePositionY
													| RigidbodyConstraints.FreezePositionZ;
		}
		
		// Success is one-shot. It freezes time, hides the controls and adds 400 to the stored
		// score, so a saved 1200 becomes 1600.
		if (ContainerCollision.hasContainerHittedClinic && phase == 2 && restrict3 == 0) {
			restrict3++;
			
			Debug.Log ("Success canvas is given to you");
			pnl_success.SetActive (true);
			
			Time.timeScale = 0;
			
			
			
			pnl_onScreen.SetActive (false);
			
			heliControls.SetActive (false);
			
			
			//----------savingPoints-------
			
			
			
			// Load the points as they were in the last session
			score = PlayerPrefs.GetInt ("_db_score");
			
			// Update the points with the points achieved last round
			score = score + 400;
			// Store the value again
			PlayerPrefs.SetInt ("_db_score", score);
			
			game_Over = true;
			
			btn_ElongateRope.SetActive (false);
			
		}
	}




	/// <summary>
	/// Called by AnimalControlsOn after its delay. It hands the animal to the player by turning off
	/// its own movement and navigation and enabling its camera, joystick and arrow.
	/// </summary>
	public void Fn_AnimalControlsOn ()
	{
		animalSnow[indexLevel].GetComponent<MoveAnimal> ().enabled = false;
		animalSnow[indexLevel].GetComponent<NavMeshAgent> ().enabled = false;
		
		
		animalSnow[indexLevel].transform.FindChild ("Camera").gameObject.SetActive (true);
		
		
		animalSnow[indexLevel].transform.FindChild ("Move_Turn_Joystick").gameObject.SetActive (true);
		
		
		
		animalSnow[indexLevel].GetComponent<JoystickEvent> ().enabled = true;
		
		
		
		
		animalSnow[indexLevel].transform.FindChild ("Arrow").gameObject.SetActive (true);
		
		animalSnow[indexLevel].transform.FindChild ("PointingArrow").gameObject.SetActive (false);
		
		animalSnow[indexLevel].SetActive (true);
		
	}
	/// <summary>
	/// Gives the animal back to its own MoveAnimal and NavMeshAgent and removes the player's
	/// camera, joystick and arrow.
	/// </summary>
	public void Fn_AnimalControlsOff ()
	{
		animalSnow[indexLevel].GetComponent<MoveAnimal> ().enabled = true;
		animalSnow[indexLevel].GetComponent<NavMeshAgent> ().enabled = true;
		
		animalSnow[indexLevel].transform.FindChild ("Camera").gameObject.SetActive (false);
		animalSnow[indexLevel].transform.FindChild ("Move_Turn_Joystick").gameObject.SetActive (false);
		
		animalSnow[indexLevel].GetComponent<JoystickEvent> ().enabled = false;
		
		
		
		
		
		animalSnow[indexLevel].transform.FindChild ("Arrow").gameObject.SetActive (false);
		
		animalSnow[indexLevel].SetActive (true);
		
	}
	
	/// <summary>
	/// Unlike Fn_AnimalControlsOff this also disables the animal's own movement, so a caged animal
	/// stays still inside the cage.
	/// </summary>
	public void Fn_AllAnimalControlsOff ()
	{
		animalSnow[indexLevel].GetComponent<MoveAnimal> ().enabled = false;
		animalSnow[indexLevel].GetComponent<NavMeshAgent> ().enabled = false;
		
		animalSnow[indexLevel].transform.FindChild ("Camera").gameObject.SetActive (false);
		animalSnow[indexLevel].transform.FindChild ("Move_Turn_Joystick").gameObject.SetActive (false);
		
		animalSnow[indexLevel].GetComponent<JoystickEvent> ().enabled = false;
		
		
		
		animalSnow[indexLevel].SetActive (true);
		print ("All Animals Control off");
		
	}
	
	public void Fn_HeliControlsOff ()
	{
		
		// Freezing every position and rotation axis holds the helicopter in place while the animal
		// is being caught.
		Heli [inappurchase.count].GetComponent<Rigidbody> ().constraints =  
			RigidbodyConstraints.FreezeRotation 
			| RigidbodyConstraints.FreezePositionX 
				| RigidbodyConstraints.FreezePositionY
				| RigidbodyConstraints.FreezePositionZ;
		
		
		heliControls.SetActive (false);
		
		heliSpeed.enabled = false;
	}
	
	public void Fn_HeliControlsOn ()
	{
		Heli [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		
		
		heliControls.SetActive (true);
		
		heliSpeed.enabled = true;
	}
	
	/// <summary>
	/// Each call adds 0.005 to the rope's local Y scale and moves it down by the same amount, so
	/// the rope grows downward. It has no lower limit; the cage is then re-hung below its anchor.
	/// </summary>
	public void ElongateRope ()
	{
		
			rope [inappurchase.count].transform.localScale += new Vector3 (0, 0.005f, 0);
			rope [inappurchase.count].transform.localPosition -= new Vector3 (0, 0.005f, 0);
			
			this.Cage [inappurchase.count].transform.position = CagePosition [inappurchase.count].transform.position;
			this.Cage [inappurchase.count].transform.localPosition -= new Vector3 (0, 1.1f, 0);
			
	}
	
	public void ShortenRope ()
	{
	
		// Shortening stops at a Y scale of about 0.456. Once a call finds the scale at or below
		// that, it sets isContainerBackAtTop instead, which Update reads to start phase 2.
		if (rope [inappurchase.count].transform.localScale.y > 0.45600) {
			
			rope [inappurchase.count].transform.localScale -= new Vector3 (0, 0.005f, 0);
			rope [inappurchase.count].transform.localPosition += new Vector3 (0, 0.005f, 0);
			
			this.Cage [inappurchase.count].transform.position = CagePosition [inappurchase.count].transform.position;		
			this.Cage [inappurchase.count].transform.localPosition -= new Vector3 (0, 1.1f, 0);
			
			
			
		
			print ("O Din hun nai ray sohniye");
		}
		
		else {
				
			print ("halay din hai nay sohniya");
			isContainerBackAtTop = true;
				
		}
	}
	
	
	
	IEnumerator AnimalControlsOn ()
	{
		// WaitForSeconds uses scaled time, so this delay stretches out if the game is paused.
		yield return new WaitForSeconds (2);
		
		
		
		mainCamera.SetActive (false);
	
		Fn_AnimalControlsOn ();
		
		
		
	}
	
	public void Fun_NextLevel(){

		allAds.unityAdsWLeadbolt ();
		// Undoes the freeze and zero time scale left by the success screen before leaving the
		// scene.
		Heli [inappurchase.count].GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		Time.timeScale = 1;
		pnl_onScreen.SetActive (true);
		// Static flag, cleared so the next level does not start with the container already counted
		// as landed.
		ContainerCollision.hasContainerHitted = false;
		MarkLevelCompleted ();
	}
	public void Fun_Restart(){


		allAds.adMobIntWithUnity ();
		Application.LoadLevel (Application.loadedLevel);
		pnl_onScreen.SetActive (true);
		ContainerCollision.hasContainerHitted = false;

	}

	public void RateUsURL(){
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.solnovik.animal.rescue.heli");
	}
	
	public void fbLink(){
		
		Application.OpenURL ("https://www.facebook.com/evrebex");
		
	}
	public void Mainmenu(){
		
		Application.LoadLevel ("Mainmenu");
		
		pnl_onScreen.SetActive (true);
	}
	
	public void PauseButton(){
		pnl_pause.SetActive (true);
		heliControls.SetActive (false);
		// A time scale of 0 stops physics, the timer and scaled-time coroutines until
		// Resume_Button sets it back to 1.
		Time.timeScale = 0;
		pnl_onScreen.SetActive (false);
	}
	
	public void Resume_Button(){
		
		pnl_pause.SetActive (false);
		
		heliControls.SetActive (true);
		
		
		Time.timeScale = 1;
		pnl_onScreen.SetActive (true);
	}
	
	
	void MarkLevelCompleted(){
		// Reports the finished level to LevelManger.ins with the value 3, then loads the level
		// selection scene.
		LevelManger.ins.LevelCompleted(3);
		Application.LoadLevel ("LevelSelection");
	}
	
}
