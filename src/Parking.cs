/*
 * Runs one helicopter mission per level, chosen by the integer parsed from the level manager's
 * arguments, and ends it with a success or failure panel. Trigger contacts drive the mission
 * phases. A Cylinder contact sprays water and then ends the level (below 12) or starts a ladder
 * climb. Levels 4-6 drop three food packs, levels 7-11 carry a container to a second destination,
 * and a Parking contact plays a camera animation. Delayed steps run as chained coroutines, and
 * every success path ends in ScoreSuccesss followed by freezing time. Update keeps the per-frame
 * state in step: it moves the rope or ladder with the helicopter picked by inappurchase.count,
 * pins the helicopter while hoverPin is 1, and advances the climb while isFireExtinguished is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class Parking : MonoBehaviour {
	/// <summary>
	/// Set to 1 when a second destination phase opens (container pickup or top of the ladder) and
	/// reset to 0 in Start; being public static, other scripts can read it without a reference.
	/// </summary>
	public static int secPosVal;
	/// <summary>
	/// 1 while Update pins the object this script is on at the level's hover point; 0 lets it move
	/// freely.
	/// </summary>
	int hoverPin;
	gameplay gameplayScript;
	/// <summary>
	/// Level number parsed from the level manager's argument string; it picks each mission branch
	/// and also indexes Destinations and Fire directly, so level 15 reads Destinations[15] and
	/// Fire[15].
	/// </summary>
	int madArguments;
	float runningSpeed,climbingSpeed;
	/// <summary>
	/// Ladder progress: 0 while running to the base, 1 while climbing, 3 when finished. Static, so
	/// Start must reset it or a finished value from an earlier load would leave the rescuer
	/// standing still.
	/// </summary>
	static int ladderStep;
	/// <summary>
	/// Set when the rescuer may leave for the ladder, either after the spray or at once on levels
	/// 17-19; Update runs the climb only while it is true.
	/// </summary>
	public static bool isFireExtinguished;

	public GameObject SecCamera;
	public GameObject sheeda;
	public GameObject ladder;
	public GameObject ladderTopPointer;
	/// <summary>
	/// Ladder bases for levels 12 to 19 in order: level 12 uses ladderBasePointer13 and level 19
	/// uses ladderBasePointer20.
	/// </summary>
	public GameObject ladderBasePointer13,ladderBasePointer14,ladderBasePointer15,ladderBasePointer16,ladderBasePointer17,ladderBasePointer18,ladderBasePointer19,ladderBasePointer20;
	/// <summary>
	/// Indexed by inappurchase.count, like Heli and Water, so all three arrays need an entry for
	/// every value it can take.
	/// </summary>
	public Transform[] PosLadderHeli;

	public GameObject Pnl_Success;
	public GameObject Pnl_Failure;
	public GameObject Pnl_Pause;
	public GameObject Pnl_OnScreen;
	public Text totalscoreText, failureTotalScoreText, _time, _scor;

	public GameObject posTempLevel1;
	public GameObject MainCamera;
	public GameObject AnimCamera;
	public GameObject[] AnimHeli;

	/// <summary>
	/// Indexed by the level number itself, so it needs entries up to the highest level that reaches
	/// a Cylinder, DestinationHelp or Container contact.
	/// </summary>
	public GameObject[] Destinations;
	public GameObject SecDestination1;
	public GameObject SecDestination2;
	public GameObject SecDestination3;
	public GameObject SecDestination4;
	public GameObject SecDestination5;
	public GameObject[] Water;
	public GameObject[] Fire;
	public GameObject WateringPosition2;
	public GameObject WateringPosition3;
	public GameObject WateringPosition4;
	public GameObject WateringPosition13;
	public GameObject WateringPosition14;
	public GameObject WateringPosition15;
	public GameObject WateringPosition16;
	public GameObject WateringPosition17;
	public GameObject WateringPosition18;
	public GameObject WateringPosition19;
	public GameObject WateringPosition20;
	public GameObject AidDistributionPos5;
	public GameObject AidDistributionPos6;
	public GameObject AidDistributionPos7;

	/// <summary>
	/// Each food pack array holds the three packs of one aid level (4, 5 or 6), revealed in order
	/// at indices 0, 1 and 2.
	/// </summary>
	public GameObject[] FoodPacks;
	public GameObject[] FoodPacks1;
	public GameObject[] FoodPacks2;

	public GameObject[] Heli;
	/// <summary>
	/// Container[0] to Container[4] belong to levels 7 to 11.
	/// </summary>
	public GameObject[] Container;

	public GameObject Rope;
	public int TargetVal;

	void Start ()
	{
			ladder.SetActive(false);
			isFireExtinguished = false;
		ladderStep = 0;
		runningSpeed = 6.5f;
		climbingSpeed = 3.0f;
			PlayerDead.atack = false;
			// The running score is kept in PlayerPrefs under db_score; this screen only shows it,
			// and ScoreSuccesss adds to it.
			int scorevalue = PlayerPrefs.GetInt ("db_score");
			_scor.text = scorevalue.ToString();

		// Hiding every second destination here means only a Container pickup or the end of a
		// ladder climb shows one.
		secPosVal = 0;
		SecDestination1.SetActive(false);
		SecDestination2.SetActive(false);
		SecDestination3.SetActive(false);
		SecDestination4.SetActive(false);
		SecDestination5.SetActive(false);


		for (int i = 0; i < FoodPacks.Length; i++) {
			FoodPacks[i].SetActive(false);
		}
		for (int j = 0; j < FoodPacks1.Length; j++) {
			FoodPacks1[j].SetActive(false);
		}for (int k = 0; k < FoodPacks2.Length; k++) {
			FoodPacks2[k].SetActive(false);
		}


		// The level manager passes the level number as text, and its value selects everything
		// level-specific below.
		string ArgString = MadLevelManager.MadLevel.arguments;
		// int.Parse throws if the level argument is empty or not a number. The rest of Start is
		// then skipped, so the panels stay as they are and gameplayScript stays null.
		madArguments=int.Parse(ArgString);
		Debug.Log("Mad Arguments"+madArguments);
		Pnl_Success.SetActive(false);
		Pnl_Failure.SetActive(false);
		Pnl_Pause.SetActive(false);
		Pnl_OnScreen.SetActive(true);
		hoverPin=0;
		// The water effect stays hidden until a Cylinder contact, and only the entry for the
		// current helicopter is touched.
		Water [inappurchase.count].SetActive (false);
gameplayScript=FindObjectOfType (typeof(gameplay)) as gameplay;	}
	public void fbLink()
	{
		Application.OpenURL("https://www.facebook.com/examplestudiogames");
	}
	void Update ()
	{
		Debug.Log (ladderStep + " outside");

		if (isFireExtinguished == true) {
			// Each frame of the ladder phase, the ladder is snapped to the helicopter's mount
			// point and parented to it, so it follows the helicopter while the rescuer runs and
			// climbs.
			if (madArguments == 12 || madArguments == 13 || madArguments == 14 || madArguments == 15 ||
				madArguments == 16 || madArguments == 17 || madArguments == 18 || madArguments == 19) {
				ladder.transform.position = PosLadderHeli [inappurchase.count].position;
				ladder.transform.rotation = PosLadderHeli [inappurchase.count].rotation;
				ladder.transform.SetParent (Heli [inappurchase.count].transform);
				LadderClimbing ();
			}
		}

		// On container levels the rope is moved onto the current helicopter and parented to it
		// every frame.
		if (madArguments == 7 || madArguments == 8 || madArguments == 9 || madArguments == 10 || madArguments == 11) {
			Rope.transform.position = Heli [inappurchase.count].transform.position;
			Rope.transform.SetParent (Heli [inappurchase.count].transform);
		}

			if (PlayerDead.atack == false) {
			// Shows elapsed whole seconds rounded up, so 12.3 s since load shows 13; once atack is
			// true the counter stops changing.
			_time.text = Mathf.CeilToInt(Time.timeSinceLevelLoad).ToString();
		}

			// This runs every frame while atack is true. It shows the failure panel with the stored
			// score and hides the on-screen panel; the score is unchanged.
			if (PlayerDead.atack == true) {
			ScoreManipulatorFailure ();
			print ("Attack is set to true");
		}

		// While hoverPin is 1, the helicopter is pinned to the level's hover point every frame,
		// overriding its own movement. Levels 7-11 have no entry here, so they are never pinned.
		if(hoverPin==1)
		{
			// Levels 1-6 copy only the hover point's position; levels 12-19 also copy its
			// rotation.
			if (madArguments == 1) {
				transform.position = WateringPosition2.transform.position;
			}
			if (madArguments == 2) {
				transform.position = WateringPosition3.transform.position;
			}
			if (madArguments == 3) {
				transform.position = WateringPosition4.transform.position;
			}
			if (madArguments == 4) {
				transform.position = AidDistributionPos5.transform.position;
			}
			if (madArguments == 5) {
				transform.position = AidDistributionPos6.transform.position;
			}
			if (madArguments == 6) {
				transform.position = AidDistributionPos7.transform.position;
			}
			if (madArguments == 12) {
				transform.position = WateringPosition13.transform.position;
				transform.rotation=WateringPosition13.transform.rotation;
			}
			if (madArguments == 13) {
				transform.position = WateringPosition14.transform.position;
				transform.rotation=WateringPosition14.transform.rotation;
			}
			if (madArguments == 14) {
				transform.position = WateringPosition15.transform.position;
				transform.rotation=WateringPosition15.transform.rotation;
			}
			if (madArguments == 15) {
				transform.position = WateringPosition16.transform.position;
				transform.rotation=WateringPosition16.transform.rotation;
			}
			if (madArguments == 16) {
				transform.position = WateringPosition17.transform.position;
				transform.rotation=WateringPosition17.transform.rotation;
			}
			if (madArguments == 17) {
				transform.position = WateringPosition18.transform.position;
				transform.rotation=WateringPosition18.transform.rotation;
			}
			if (madArguments == 18) {
				transform.position = WateringPosition19.transform.position;
				transform.rotation=WateringPosition19.transform.rotation;
			}
			if (madArguments == 19) {
				transform.position = WateringPosition20.transform.position;
				transform.rotation=WateringPosition20.transform.rotation;
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		// Touching the parking area snaps this object to posTempLevel1 and swaps to the animation
		// camera; AnimPlayed reports success 3.5 s later.
		if (col.gameObject.tag == "Parking") {
			gameObject.transform.position = posTempLevel1.transform.position;
			MainCamera.SetActive (false);
			AnimCamera.SetActive (true);
StartCoroutine (AnimPlayed());
		}
		// The spray point shows the water effect and starts the hover pin. Levels 17-19 go
		// straight to the ladder, and every other level waits in ExtinguishFire.
		if (col.gameObject.tag == "Cylinder") {
			Debug.Log ("Collision Detected");	
Water [inappurchase.count].SetActive (true);
			Destinations[madArguments].SetActive (false);
			print ("Desitination is off at this madargument index:"+madArguments);		
			hoverPin=1;
			if (madArguments == 17 || madArguments == 18 || madArguments == 19) {

				Fun_gameplayforWaterLevel ();
				Debug.Log ("Triggered for Water Rescue levels");
			}
			else{
			StartCoroutine(ExtinguishFire());
			}
		}

		// On aid levels 4-6 the first pack drops at once. The chain AidDelay, AidDelay1 and
		// AidLevelEnding shows the second pack after 4 s and the third 3 s later, then success
		// after another 8 s: 15 s in all at normal time scale.
		if (col.gameObject.tag == "DestinationHelp") {
			
			if (madArguments == 4) {
				Destinations[madArguments].SetActive (false);
				print ("Desitination is off at this madargument index:"+madArguments);		
					hoverPin=1;
				FoodPacks[0].SetActive (true);
				StartCoroutine (AidDelay ());
			}
			if (madArguments == 5) {
				Destinations[madArguments].SetActive (false);
				hoverPin=1;
				FoodPacks1[0].SetActive(true);
				StartCoroutine (AidDelay ());
			}
			if (madArguments == 6) {
				Destinations[madArguments].SetActive (false);
				hoverPin=1;
				FoodPacks2[0].SetActive(true);
				StartCoroutine (AidDelay ());
			}
		}

		// For levels 7-11 the matching container is parented to this object so it travels along,
		// and the matching second destination is shown.
		if (col.gameObject.tag == "Container") {
			Destinations[madArguments].SetActive (false);

			if (madArguments == 7) {
				SecDestination1.SetActive(true);
				secPosVal=1;
				Container[0].transform.SetParent(this.transform);
			}
			if (madArguments == 8) {
				SecDestination2.SetActive(true);
				secPosVal=1;
				Container[1].transform.SetParent(this.transform);
			}
			if (madArguments == 9) {
				SecDestination3.SetActive(true);
				secPosVal=1;
				Container[2].transform.SetParent(this.transform);
			}
			if (madArguments == 10) {
				SecDestination4.SetActive(true);
				secPosVal=1;
				Container[3].transform.SetParent(this.transform);
			}
			if (madArguments == 11) {
				SecDestination5.SetActive(true);
				secPosVal=1;
				Container[4].transform.SetParent(this.transform);
			}
		}

		// Reaching a second destination hides all five and ends the level one second later; ladder
		// levels also end here after the climb opens SecDestination1.
		if (col.gameObject.tag == "SecDestination") {
			SecDestination1.SetActive(false);
			SecDestination2.SetActive(false);
			SecDestination3.SetActive(false);
			SecDestination4.SetActive(false);
			SecDestination5.SetActive(false);

			StartCoroutine(ContainerDelivered());
		}
}
	/// <summary>
	/// Levels 17-19: the ladder starts at once, with no spray wait and no fire to turn off.
	/// </summary>
	public void Fun_gameplayforWaterLevel ()
	{
		Debug.Log ("Wait is over");
		Debug.Log (madArguments + "This is index provided by madarguments");
		hoverPin=1;
		Water [inappurchase.count].SetActive (false);
	
			ladder.SetActive(true);
			isFireExtinguished = true;
			// The follow camera is switched off and the main camera takes SecCamera's pose, so the
			// climb is viewed from that fixed point.
			MainCamera.GetComponent<VehicleCamera> ().enabled = false;
			MainCamera.transform.rotation = SecCamera.transform.rotation;
MainCamera.transform.position= SecCamera.transform.position;
	}
	IEnumerator ExtinguishFire ()
	{
		// WaitForSeconds counts scaled time, so pausing with a time scale of 0 holds the spray
		// until play resumes.
		yield return new WaitForSeconds(5.5f);
		Debug.Log ("Wait is over");
		Fire [madArguments].SetActive (false);
		Debug.Log (madArguments + "This is index provided by madarguments");
		hoverPin=1;
		Water [inappurchase.count].SetActive (false);
		// Levels 12 and up hand over to the ladder climb driven from Update; lower levels end 0.5
		// s later.
		if (madArguments >= 12) {
			ladder.SetActive(true);
			isFireExtinguished = true;
			MainCamera.GetComponent<VehicleCamera> ().enabled = false;
			MainCamera.transform.rotation = SecCamera.transform.rotation;
			MainCamera.transform.position= SecCamera.transform.position;
		} else {
			StartCoroutine (LevelEndingWait());
		}
	}
	IEnumerator LevelEndingWait()
	{
		yield return new WaitForSeconds(0.5f);
		Debug.Log ("Level Ending wait Executed");
		ScoreSuccesss ();
		Pnl_Success.SetActive(true);
		// A time scale of 0 freezes movement and every scaled-time wait, including any coroutine
		// still pending.
		Time.timeScale = 0;
	}

	IEnumerator AidDelay()
	{
		yield return new WaitForSeconds(4.0f);
		Debug.Log ("Aid Delay");
		// Level 4 uses FoodPacks, level 5 FoodPacks1 and level 6 FoodPacks2; only these levels
		// start this chain.
		if (madArguments == 4) {
			FoodPacks[1].SetActive(true);
		}
		if (madArguments == 5) {
			FoodPacks1[1].SetActive(true);
		}
		if (madArguments == 6) {
			FoodPacks2[1].SetActive(true);
		}
		StartCoroutine (AidDelay1());
	}
	IEnumerator AidDelay1()
	{
		yield return new WaitForSeconds(3.0f);
		if (madArguments == 4) {
			FoodPacks[2].SetActive(true);
		}
		if (madArguments == 5) {
			FoodPacks1[2].SetActive(true);
		}
		if (madArguments == 6) {
			FoodPacks2[2].SetActive(true);
		}
		StartCoroutine (AidLevelEnding());
	}
	IEnumerator AidLevelEnding()
	{
		yield return new WaitForSeconds(8.0f);
		// Clearing hoverPin releases the helicopter before the success panel appears.
		hoverPin=0;
		ScoreSuccesss ();
		Pnl_Success.SetActive(true);
		Time.timeScale = 0;
	}
	IEnumerator ContainerDelivered()
	{
		yield return new WaitForSeconds(1.0f);
		ScoreSuccesss ();
		Pnl_Success.SetActive(true);
		Time.timeScale = 0;
	}
IEnumerator AnimPlayed()
	{
		yield return new WaitForSeconds(3.5f);
		ScoreSuccesss ();
		Pnl_Success.SetActive(true);
		Time.timeScale = 0;
	}
	public void PauseButton ()
	{
		// A time scale of 0 also stops moves scaled by Time.deltaTime, such as the ladder climb,
		// and holds every pending WaitForSeconds.
		Pnl_Pause.SetActive(true);
		Time.timeScale = 0;
		Pnl_OnScreen.SetActive(false);
	}
	public void Play_Button ()
	{
		Pnl_Pause.SetActive(false);
		Time.timeScale = 1;
		Pnl_OnScreen.SetActive(true);
	}
	public void RateUsURL ()
	{
		// Builds a store address from allAds.PACKAGE_NAME and opens it with the system's handler.
		Application.OpenURL("market://details?id=" + allAds.PACKAGE_NAME);
	}

	public void ScoreSuccesss()
	{
		// Adds a fixed 400 to the stored total on each call, so 1200 becomes 1600, then saves and
		// shows it. It then hides the on-screen panel and the current helicopter.
		int totalScore = PlayerPrefs.GetInt ("db_score");
		totalScore += 400;
		PlayerPrefs.SetInt("db_score", totalScore);
		totalscoreText.text = totalScore.ToString();
		Pnl_OnScreen.SetActive(false);
		Debug.Log ("success AnimDelayed ScoreSuccess()");
		Heli [inappurchase.count].SetActive (false);
	}
	public void ScoreManipulatorFailure()
	{
		// Shows the stored total unchanged, so failure costs no points; Update calls this every
		// frame while atack is true.
		int failureTotalScore = PlayerPrefs.GetInt("db_score");
		failureTotalScoreText.text = failureTotalScore.ToString ();
		Pnl_Failure.SetActive(true);
		Debug.Log ("funExecuted");
		Pnl_OnScreen.SetActive(false);

	}


	/// <summary>
	/// The rescuer runs to the level's ladder base and then climbs to ladderTopPointer. MoveTowards
	/// lands exactly on its target, which lets the equality checks succeed. Reaching the top sets
	/// ladderStep to 3, which stops both moves, and clears isFireExtinguished so Update stops calling this.
	/// </summary>
	void LadderClimbing()
	{
		// Each level block below differs only in its ladder base, and all climb to the same
		// ladderTopPointer. At 60 frames per second, runningSpeed 6.5 covers about 0.11 units a
		// frame and climbingSpeed 3 about 0.05.
		if (madArguments == 12) {
if(ladderStep==0)
			{
				sheeda.GetComponent<Animator> ().Play ("SoccerSprint");
			sheeda.transform.position=Vector3.MoveTowards(sheeda.transform.position,ladderBasePointer13.transform.position,runningSpeed*Time.deltaTime);
			}
// Equality holds on the frame the rescuer lands on the base. From then on, ladderStep 1 keeps the
// climb going even after this check stops matching.
if(sheeda.transform.position==ladderBasePointer13.transform.position)
			{
				ladderStep = 1;
				sheeda.GetComponent<Animator> ().Play ("ClimbUp");
			}
			if (ladderStep == 1) {
				Debug.Log (ladderStep);
				sheeda.transform.position = Vector3.MoveTowards (sheeda.transform.position, ladderTopPointer.transform.position, climbingSpeed * Time.deltaTime);
			}
			// The finish hides the rescuer and the ladder, releases the hover pin and opens
			// SecDestination1 for every ladder level; the SecDestination contact then ends the
			// level.
			if (sheeda.transform.position == ladderTopPointer.transform.position) {
				sheeda.GetComponent<Animator> ().Stop ();
				ladderStep = 3;
				sheeda.SetActive(false);
				ladder.SetActive (false);
				secPosVal = 1;
				hoverPin=0;
				SecDestination1.SetActive(true);

				isFireExtinguished = false;
			}
		}

		if (madArguments == 13) {
			if(ladderStep==0)
			{
				sheeda.GetComponent<Animator> ().Play ("SoccerSprint");
				sheeda.transform.position=Vector3.MoveTowards(sheeda.transform.position,ladderBasePointer14.transform.position,runningSpeed*Time.deltaTime);
			}
			if(sheeda.transform.position==ladderBasePointer14.transform.position)
			{
				ladderStep = 1;
				sheeda.GetComponent<Animator> ().Play ("ClimbUp");
			}
			if (ladderStep == 1) {
				Debug.Log (ladderStep);
				sheeda.transform.position = Vector3.MoveTowards (sheeda.transform.position, ladderTopPointer.transform.position, climbingSpeed * Time.deltaTime);
			}
			if (sheeda.transform.position == ladderTopPointer.transform.position) {
				sheeda.GetComponent<Animator> ().Stop ();
				ladderStep = 3;
				sheeda.SetActive(false);
				ladder.SetActive (false);
				secPosVal = 1;
				hoverPin=0;
				SecDestination1.SetActive(true);

				isFireExtinguished = false;
			}
		}

		if (madArguments == 14) {
			if(ladderStep==0)
			{
				sheeda.GetComponent<Animator> ().Play ("SoccerSprint");
				sheeda.transform.position=Vector3.MoveTowards(sheeda.transform.position,ladderBasePointer15.transform.position,runningSpeed*Time.deltaTime);
			}
			if(sheeda.transform.position==ladderBasePointer15.transform.position)
			{
				ladderStep = 1;
				sheeda.GetComponent<Animator> ().Play ("ClimbUp");
			}
			if (ladderStep == 1) {
				Debug.Log (ladderStep);
				sheeda.transform.position = Vector3.MoveTowards (sheeda.transform.position, ladderTopPointer.transform.position, climbingSpeed * Time.deltaTime);
			}
			if (sheeda.transform.position == ladderTopPointer.transform.position) {
				sheeda.GetComponent<Animator> ().Stop ();
				ladderStep = 3;
				sheeda.SetActive(false);
				ladder.SetActive (false);
				secPosVal = 1;
				hoverPin=0;
				SecDestination1.SetActive(true);

				isFireExtinguished = false;
			}
		}

		if (madArguments == 15) {
			if(ladderStep==0)
			{
				sheeda.GetComponent<Animator> ().Play ("SoccerSprint");
				sheeda.transform.position=Vector3.MoveTowards(sheeda.transform.position,ladderBasePointer16.transform.position,runningSpeed*Time.deltaTime);
			}
			if(sheeda.transform.position==ladderBasePointer16.transform.position)
			{
				ladderStep = 1;
				sheeda.GetComponent<Animator> ().Play ("ClimbUp");
			}
			if (ladderStep == 1) {
				Debug.Log (ladderStep);
				sheeda.transform.position = Vector3.MoveTowards (sheeda.transform.position, ladderTopPointer.transform.position, climbingSpeed * Time.deltaTime);
			}
			if (sheeda.transform.position == ladderTopPointer.transform.position) {
				sheeda.GetComponent<Animator> ().Stop ();
				ladderStep = 3;
				sheeda.SetActive(false);
				ladder.SetActive (false);
				secPosVal = 1;
				hoverPin=0;
				SecDestination1.SetActive(true);

				isFireExtinguished = false;
			}
		}

		if (madArguments == 16) {
			if(ladderStep==0)
			{
				sheeda.GetComponent<Animator> ().Play ("SoccerSprint");
				sheeda.transform.position=Vector3.MoveTowards(sheeda.transform.position,ladderBasePointer17.transform.position,runningSpeed*Time.deltaTime);
			}
			if(sheeda.transform.position==ladderBasePointer17.transform.position)
			{
				ladderStep = 1;
				sheeda.GetComponent<Animator> ().Play ("ClimbUp");
			}
			if (ladderStep == 1) {
				Debug.Log (ladderStep);
				sheeda.transform.position = Vector3.MoveTowards (sheeda.transform.position, ladderTopPointer.transform.position, climbingSpeed * Time.deltaTime);
			}
			if (sheeda.transform.position == ladderTopPointer.transform.position) {
				sheeda.GetComponent<Animator> ().Stop ();
				ladderStep = 3;
				sheeda.SetActive(false);
				ladder.SetActive (false);
				secPosVal = 1;
				hoverPin=0;
				SecDestination1.SetActive(true);

				isFireExtinguished = false;
			}
		}

		if (madArguments == 17) {
			if(ladderStep==0)
			{
				sheeda.GetComponent<Animator> ().Play ("SoccerSprint");
				sheeda.transform.position=Vector3.MoveTowards(sheeda.transform.position,ladderBasePointer18.transform.position,runningSpeed*Time.deltaTime);
			}
			if(sheeda.transform.position==ladderBasePointer18.transform.position)
			{
				ladderStep = 1;
				sheeda.GetComponent<Animator> ().Play ("ClimbUp");
			}
			if (ladderStep == 1) {
				Debug.Log (ladderStep);
				sheeda.transform.position = Vector3.MoveTowards (sheeda.transform.position, ladderTopPointer.transform.position, climbingSpeed * Time.deltaTime);
			}
			if (sheeda.transform.position == ladderTopPointer.transform.position) {
				sheeda.GetComponent<Animator> ().Stop ();
				ladderStep = 3;
				sheeda.SetActive(false);
				ladder.SetActive (false);
				secPosVal = 1;
				hoverPin=0;
				SecDestination1.SetActive(true);

				isFireExtinguished = false;
			}
		}

		if (madArguments == 18) {
			if(ladderStep==0)
			{
				sheeda.GetComponent<Animator> ().Play ("SoccerSprint");
				sheeda.transform.position=Vector3.MoveTowards(sheeda.transform.position,ladderBasePointer19.transform.position,runningSpeed*Time.deltaTime);
			}
			if(sheeda.transform.position==ladderBasePointer19.transform.position)
			{
				ladderStep = 1;
				sheeda.GetComponent<Animator> ().Play ("ClimbUp");
			}
			if (ladderStep == 1) {
				Debug.Log (ladderStep);
				sheeda.transform.position = Vector3.MoveTowards (sheeda.transform.position, ladderTopPointer.transform.position, climbingSpeed * Time.deltaTime);
			}
			if (sheeda.transform.position == ladderTopPointer.transform.position) {
				sheeda.GetComponent<Animator> ().Stop ();
				ladderStep = 3;
				sheeda.SetActive(false);
				ladder.SetActive (false);
				secPosVal = 1;
				hoverPin=0;
				SecDestination1.SetActive(true);

				isFireExtinguished = false;
			}
		}
		if (madArguments == 19) {
			if(ladderStep==0)
			{
				sheeda.GetComponent<Animator> ().Play ("SoccerSprint");
				sheeda.transform.position=Vector3.MoveTowards(sheeda.transform.position,ladderBasePointer20.transform.position,runningSpeed*Time.deltaTime);
			}
			if(sheeda.transform.position==ladderBasePointer20.transform.position)
			{
				ladderStep = 1;
				sheeda.GetComponent<Animator> ().Play ("ClimbUp");
			}
			if (ladderStep == 1) {
				Debug.Log (ladderStep);
				sheeda.transform.position = Vector3.MoveTowards (sheeda.transform.position, ladderTopPointer.transform.position, climbingSpeed * Time.deltaTime);
			}
			if (sheeda.transform.position == ladderTopPointer.transform.position) {
				sheeda.GetComponent<Animator> ().Stop ();
				ladderStep = 3;
				sheeda.SetActive(false);
				ladder.SetActive (false);
				secPosVal = 1;
				hoverPin=0;
				SecDestination1.SetActive(true);

				isFireExtinguished = false;
			}
		}
	}
}
