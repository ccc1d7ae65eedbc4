/*
 * Plays the rescue level by replaying the first lines of a scripted rescue and then extra
 * commands, and checks the gameplay object's fields after each stage. Level takes how many script
 * lines to run, so each test starts at a stage of the rescue: 0 is the start and 13 is the whole
 * delivery. Shown lists which of an animal's four marker children are active, in a fixed order, so
 * assertions compare exact arrays.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The animal-rescue level played through the start, as the README's example plays it.</summary>
public class RescueTests : NewRun
{
	// The README's example, a step a line: reached at 2, lowered at 3, landed at 4, animal in at 7,
	// raised at 8, delivered at 13.
	static readonly string[] Rescue = File.ReadAllLines ("rescue.txt");

	/// <summary>
	/// Loads the level, runs the first steps lines of the script and then commands, and returns the
	/// level object cast to gameplay. Take stops at the end of the script, so a step count above
	/// its length plays the whole script.
	/// </summary>
	static gameplay Level (int number, int steps, params string[] commands)
	{
		Play.Load ("gameplay", number.ToString ());
		foreach (string command in Rescue.Take (steps).Concat (commands)) Play.Run (command);
		return (gameplay) Play.Level;
	}

	static string[] Shown (GameObject animal)
	{
		// FindChild gives null for a missing child, which makes the gameObject access throw, so
		// each animal needs all four children. Order follows this array, not the hierarchy.
		return new [] { "Camera", "Move_Turn_Joystick", "Arrow", "PointingArrow" }.Where (c => animal.transform.FindChild (c).gameObject.activeSelf).ToArray ();
	}

	[Theory]
	[InlineData (7, 0)]
	[InlineData (8, 1)]
	[InlineData (17, 1)]
	[InlineData (18, 2)]
	public void LevelStartsOnItsTerrainWithTheStoredScore (int number, int terrain)
	{
		PlayerPrefs.SetInt ("_db_score", 1200);
		gameplay g = Level (number, 0);
		// Exactly one of the three terrains is active: 0 for level 7, 1 for levels 8 and 17, 2 for
		// level 18.
		Assert.Equal (new [] { terrain }, Enumerable.Range (0, 3).Where (i => g.Terrain [i].activeSelf));
		// The spawn list is chosen by terrain index, and the helicopter starts on its first point.
		Assert.Equal (new [] { g.SPsnow, g.SPsavanna, g.SPjungle } [terrain] [0].transform.position, g.Heli [0].transform.position);
		Assert.False (g.Heli [1].activeSelf);
		Assert.StartsWith ("gameplay | panels onScreen,heliControls,mainCamera | buttons - | time 1 | score 1200 |", Play.State ());
		// Of the 20 animals, only the one at index number - 1 shows its pointing arrow.
		Assert.Equal (new [] { number - 1 }, Enumerable.Range (0, 20).Where (i => g.animalSnow [i].transform.FindChild ("PointingArrow").gameObject.activeSelf));
	}

	[Fact]
	public void TimerShowsWholeSecondsRoundedUpAndStopsAtSuccess ()
	{
		gameplay g = Level (3, 0, "wait 2.5");
		Assert.Equal ("3", g._time.text);
		// 13 steps play the whole rescue, and the timer text must then stay fixed over 2 more
		// seconds.
		g = Level (3, 13);
		string time = g._time.text;
		Play.Run ("wait 2");
		Assert.Equal (time, g._time.text);
	}

	[Fact]
	public void ReachingTheAnimalShowsTheLoweringButtonAndStopsTheFlight ()
	{
		gameplay g = Level (3, 1, "wait 3");
		Assert.False (g.btn_ElongateRope.activeSelf);
		// The button is hidden after 3 s and shown by 5 s, once the first step's flight reaches
		// the animal.
		Play.Run ("wait 2");
		Assert.True (g.btn_ElongateRope.activeSelf);
		Assert.False (g.Heli [0].GetComponent<move> ().enabled);
		Vector3 stopped = g.Heli [0].transform.position;
		Play.Run ("wait 1");
		// The helicopter does not move during that second, because the move component is off.
		Assert.Equal (stopped, g.Heli [0].transform.position);
	}

	[Fact]
	public void HoldingTheLoweringButtonLengthensTheRopeAStepAFrame ()
	{
		gameplay g = Level (3, 3);
		// The rope starts at 0.456 and grows by 0.005 a frame, so 180 frames give 0.456 + 0.9 =
		// 1.356, compared to 3 decimals.
		Assert.Equal (0.456f + 180 * 0.005f, g.rope [0].transform.localScale.y, 3);
		Assert.Equal (g.CagePosition [0].transform.position.y - 1.1f, g.Cage [0].transform.position.y, 3);
	}

	[Fact]
	public void TheCageLandingOpensTheDoorAndHandsTheAnimalToThePlayerAfter2Seconds ()
	{
		gameplay g = Level (3, 4, "wait 1.9");
		GameObject animal = g.animalSnow [2];
		Assert.True (DoorMovement.moveDoorUp);
		Assert.True (g.Cage [0].transform.FindChild ("door").localPosition.y > 1);
		Assert.False (g.heliControls.activeSelf);
		Assert.Equal (0, g.heliSpeed.value);
		Assert.Equal (new [] { "PointingArrow" }, Shown (animal));
		// 1.9 s after landing only the pointing arrow shows; by 2.1 s the animal's camera,
		// joystick and arrow are on and the main camera is off.
		Play.Run ("wait 0.2");
		Assert.Equal (new [] { "Camera", "Move_Turn_Joystick", "Arrow" }, Shown (animal));
		Assert.True (animal.GetComponent<JoystickEvent> ().enabled);
		Assert.False (g.mainCamera.activeSelf);
	}

	[Theory]
	[InlineData (10, 1.25f)]
	[InlineData (11, 1f)]
	[InlineData (15, 1f)]
	[InlineData (16, 1.25f)]
	public void TheAnimalInTheCageRidesInItWithItsControlsOff (int number, float scale)
	{
		gameplay g = Level (number, 7);
		GameObject animal = g.animalSnow [number - 1];
		Assert.True (g.btn_ShortenRope.activeSelf);
		Assert.False (DoorMovement.moveDoorUp);
		Assert.Same (g.Cage [0].transform, animal.transform.parent);
		// The animal keeps its own scale inside the cage: 1.25 for levels 10 and 16, 1 for levels
		// 11 and 15.
		Assert.Equal (scale, animal.transform.localScale.y);
		Assert.False (animal.GetComponent<JoystickEvent> ().enabled);
		Assert.Equal (new [] { "Arrow" }, Shown (animal));
		Assert.True (g.mainCamera.activeSelf);
	}

	[Fact]
	public void RaisingTheRopeBackTo0456FreesTheHelicopterAndThenChangesNothing ()
	{
		gameplay g = Level (3, 7, "hold shorten 6");
		float length = g.rope [0].transform.localScale.y;
		// Shortening stops at or just under 0.456, within about one 0.005 step.
		Assert.InRange (length, 0.4509f, 0.456f);
		Assert.True (g.Heli [0].GetComponent<move> ().enabled);
		Assert.True (g.heliControls.activeSelf);
		// Once the rope is back, the shorten button is hidden, so the driver refuses the hold and
		// returns this message.
		Assert.Equal ("the shorten button does not show", Play.Run ("hold shorten 1"));
		float z = g.animalSnow [2].transform.position.z;
		Play.Run ("speed 20");
		Play.Run ("wait 1");
		Assert.Equal (length, g.rope [0].transform.localScale.y);
		// At speed 20 for one second the carried animal moves 20 along z with the helicopter,
		// while the rope keeps its length.
		Assert.Equal (z + 20, g.animalSnow [2].transform.position.z, 2);
	}

	[Fact]
	public void DeliveringToTheHospitalShowsSuccessAndAdds400Points ()
	{
		PlayerPrefs.SetInt ("_db_score", 1200);
		gameplay g = Level (3, 10);
		Assert.True (g.btn_ElongateRope.activeSelf);
		// The last three script lines are run one by one after checking that the lowering button
		// is back for the drop.
		Play.Run (Rescue [10]);
		Play.Run (Rescue [11]);
		Play.Run (Rescue [12]);
		Assert.True (g.pnl_success.activeSelf);
		Assert.False (g.pnl_onScreen.activeSelf);
		// 1200 stored plus 400 for the delivery.
		Assert.Equal (1600, PlayerPrefs.GetInt ("_db_score"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void CrashingShowsTheFailurePanelAndARestartedLevelIsNotCrashed ()
	{
		gameplay g = Level (3, 0, "touch Rectangle020 Obstacle");
		Assert.True (g.pnl_failure.activeSelf);
		Assert.False (g.pnl_onScreen.activeSelf);
		Assert.False (g.animalSnow [2].activeSelf);
		Assert.Equal (0, Time.timeScale);
		Play.Run ("tap Fun_Restart");
		// Restart replaces the level object, so the new one is read again from Play.Level.
		g = (gameplay) Play.Level;
		Assert.False (g.pnl_failure.activeSelf);
		Assert.True (g.animalSnow [2].activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTimeAndResumeGoesOn ()
	{
		gameplay g = Level (3, 0, "wait 1.5", "tap PauseButton", "wait 2");
		Assert.True (g.pnl_pause.activeSelf);
		Assert.False (g.pnl_onScreen.activeSelf);
		Assert.Equal ("2", g._time.text);
		Play.Run ("tap Resume_Button");
		Play.Run ("wait 1");
		Assert.False (g.pnl_pause.activeSelf);
		Assert.True (g.heliControls.activeInHierarchy);
		Assert.Equal ("3", g._time.text);
	}

	[Fact]
	public void NextLevelStoresThreeStarsUnlocksTheNextAndLoadsLevelSelection ()
	{
		Level (3, 13);
		Assert.Contains ("Unity Ads (Leadbolt) ad would show", Written (() => Play.Run ("tap Fun_NextLevel")));
		// The prefs were cleared before the test, so the stored score is 0 + 400.
		Assert.Equal ("LevelSelection | prefs CurrentLevel=3 Level3Stars=3 Level4Unlocked=1 _db_score=400", Play.State ());
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void RestartBuildsTheLevelAgainFromTheStart ()
	{
		gameplay before = Level (3, 2);
		// The ad line is written to the captured output when Fun_Restart is tapped.
		Assert.Contains ("AdMob interstitial ad would show", Written (() => Play.Run ("tap Fun_Restart")));
		gameplay g = (gameplay) Play.Level;
		Assert.NotSame (before, g);
		Assert.Equal ("1", g._time.text);
		// Level 3 spawns on snow, so the rebuilt level puts the helicopter back on the first snow
		// spawn point.
		Assert.Equal (g.SPsnow [0].transform.position, g.Heli [0].transform.position);
		Assert.False (g.btn_ElongateRope.activeSelf);
	}

	[Fact]
	public void MainMenuLoadsItsScene ()
	{
		Level (3, 0, "tap Mainmenu");
		Assert.StartsWith ("Mainmenu |", Play.State ());
	}

	[Fact]
	public void RateUsAndTheFacebookPageOpenTheirAddresses ()
	{
		string written = Written (() => Level (3, 0, "tap RateUsURL", "tap fbLink"));
		Assert.Contains ("opened https://play.google.com/store/apps/details?id=com.solnovik.animal.rescue.heli\n", written);
		Assert.Contains ("opened https://www.facebook.com/evrebex\n", written);
	}

	[Fact]
	public void ThePurchasedHelicopterFliesTheRescue ()
	{
		// Set after the base constructor reset it, so the level starts with the second helicopter
		// and its cage.
		inappurchase.count = 1;
		gameplay g = Level (3, 13);
		Assert.False (g.Heli [0].activeSelf);
		Assert.True (g.Heli [1].activeSelf);
		Assert.Same (g.Cage [1].transform, g.animalSnow [2].transform.parent);
		Assert.True (g.pnl_success.activeSelf);
	}
}
