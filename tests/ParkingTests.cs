/*
 * Plays the parking levels through the Play driver. Level loads the scene with its argument and
 * runs text commands, and Part reads one named field from the state line. Each test stores a score
 * of 800 first, so Succeeds checks the 400-point reward as 1200, along with the success panel, the
 * hidden helicopter and stopped time. Theories run one mission type over several level numbers and
 * time each step by waiting just before and just after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The levels that Parking runs, played through the start.</summary>
public class ParkingTests : NewRun
{
	static Parking Level (string argument, params string[] commands)
	{
		Play.Load ("parking", argument);
		foreach (string command in commands) Play.Run (command);
		return (Parking) Play.Level;
	}

	/// <summary>A part of what the player sees, such as "panels" or "shows".</summary>
	static string Part (string name)
	{
		// The state is fields joined by " | ", each a name, a space and a value. For "score 800",
		// Part ("score") returns "800". First throws if no field has that name.
		return Play.State ().Split (" | ").First (part => part.StartsWith (name + " ")).Substring (name.Length + 1);
	}

	static void Succeeds (string seconds)
	{
		// The panel is checked before the wait, so success must not come early.
		Assert.Equal ("onScreen", Part ("panels"));
		Play.Run ("wait " + seconds);
		Assert.Equal ("success", Part ("panels"));
		// 800 stored by the constructor plus 400 for the success.
		Assert.Equal (1200, PlayerPrefs.GetInt ("db_score"));
		Assert.Equal ("hidden", Part ("heli"));
		Assert.Equal (0, Time.timeScale);
	}

	public ParkingTests ()
	{
		// This runs after the base constructor clears the prefs, so the 800 survives into the
		// test.
		PlayerPrefs.SetInt ("db_score", 800);
	}

	[Fact]
	public void LevelStartsWithTheOnScreenPanelTheStoredScoreAndTheWaterOff ()
	{
		Level ("12");
		Assert.Equal ("onScreen", Part ("panels"));
		Assert.Equal ("800", Part ("score"));
		Assert.Equal ("Destination12,Fire12", Part ("shows"));
	}

	[Fact]
	public void AnArgumentThatIsNoNumberIsLoggedAndTheLevelGoesOn ()
	{
		Assert.Contains ("FormatException", Written (() => Level ("abc", "wait 1")));
		// All four panels are listed and the timer still counts, so the failed parse is logged but
		// does not stop the level.
		Assert.Equal ("onScreen,pause,success,failure", Part ("panels"));
		Assert.Equal ("2", Part ("time"));
	}

	[Theory]
	[InlineData (1, "WateringPosition2")]
	[InlineData (2, "WateringPosition3")]
	[InlineData (3, "WateringPosition4")]
	public void WateringAFirePutsItOutAfter5And5SecondsAndSucceeds (int number, string hover)
	{
		Parking p = Level (number.ToString (), "touch Heli Cylinder");
		Assert.Equal ("Fire" + number + ",Water", Part ("shows"));
		// The helicopter hovers at the watering point one above the level number: level 1 uses
		// WateringPosition2.
		Assert.Equal (GameObject.Find (hover).transform.position, p.transform.position);
		// The fire must still be active at 5.4 s and gone by 5.6 s, which brackets the moment it
		// goes out.
		Play.Run ("wait 5.4");
		Assert.True (p.Fire [number].activeSelf);
		Play.Run ("wait 0.2");
		Assert.Equal ("-", Part ("shows"));
		Succeeds ("0.5");
	}

	[Theory]
	[InlineData (12)]
	[InlineData (16)]
	public void OnceTheFireIsOutTheRescuerRunsToTheLadderAndClimbsIt (int number)
	{
		Parking p = Level (number.ToString (), "touch Heli Cylinder", "wait 5.6");
		Assert.Equal ("ladder", Part ("shows"));
		Assert.Same (p.transform, p.ladder.transform.parent);
		// The ladder hangs from the helicopter at its first ladder point.
		Assert.Equal (p.PosLadderHeli [0].position, p.ladder.transform.position);
		Assert.Equal ("main " + p.SecCamera.transform.position, Part ("camera"));
		Assert.Equal ("SoccerSprint", p.sheeda.GetComponent<Animator> ().state);
		Play.Run ("wait 3.2");
		Assert.Equal ("ClimbUp", p.sheeda.GetComponent<Animator> ().state);
		// The rescuer climbs at the ladder base one above the level number: level 12 uses
		// ladderBasePointer13.
		Assert.Equal (GameObject.Find ("ladderBasePointer" + (number + 1)).transform.position.x, p.sheeda.transform.position.x);
		Play.Run ("wait 3.5");
		Assert.Equal ("SecDestination1", Part ("shows"));
		Assert.Equal ("gone", Part ("rescuer"));
		Assert.Equal ("main " + p.SecCamera.transform.position, Part ("camera"));
		Play.Run ("touch Heli SecDestination");
		Succeeds ("1.1");
	}

	[Fact]
	public void WaterRescueGoesStraightToTheLadder ()
	{
		Parking p = Level ("18", "touch Heli Cylinder");
		// In level 18 the fire stays shown while the ladder appears at once, with no watering
		// wait.
		Assert.Equal ("Fire18,ladder", Part ("shows"));
		Assert.Equal ("SoccerSprint", p.sheeda.GetComponent<Animator> ().state);
	}

	[Theory]
	[InlineData (4)]
	[InlineData (5)]
	[InlineData (6)]
	public void AidDropsAPackAtOnceAt4AndAt7SecondsAndSucceedsAt15 (int number)
	{
		Level (number.ToString (), "touch Heli DestinationHelp");
		string food = "Food" + number + ".";
		// Packs are named Food, the level number, a dot and the pack index, so level 4 starts with
		// Food4.0.
		Assert.Equal (food + "0", Part ("shows"));
		// Each drop is checked 0.1 s before and after: none at 3.9 s, the second at 4.1 s, none
		// more at 6.9 s, the third at 7.1 s.
		Play.Run ("wait 3.9");
		Assert.Equal (food + "0", Part ("shows"));
		Play.Run ("wait 0.2");
		Assert.Equal (food + "0," + food + "1", Part ("shows"));
		Play.Run ("wait 2.8");
		Assert.Equal (food + "0," + food + "1", Part ("shows"));
		Play.Run ("wait 0.2");
		Assert.Equal (food + "0," + food + "1," + food + "2", Part ("shows"));
		// 7.8 s more brings the level to 14.9 s, and Succeeds waits 0.2 s to 15.1 s.
		Play.Run ("wait 7.8");
		Succeeds ("0.2");
	}

	[Theory]
	[InlineData (7)]
	[InlineData (11)]
	public void TheContainerTravelsWithTheHelicopterToItsSecondDestination (int number)
	{
		Parking p = Level (number.ToString (), "wait 0.1");
		Assert.Same (p.transform, p.Rope.transform.parent);
		Play.Run ("touch Heli Container");
		// Containers are indexed from level 7, so level 7 takes Container 0 and level 11 takes
		// Container 4.
		Assert.Same (p.transform, p.Container [number - 7].transform.parent);
		// The second destination is numbered from level 6: level 7 shows SecDestination1 and level
		// 11 shows SecDestination5.
		Assert.Equal ("SecDestination" + (number - 6), Part ("shows"));
		Play.Run ("touch Heli SecDestination");
		Succeeds ("1.1");
	}

	[Fact]
	public void ParkingShowsTheAnimationAndSucceedsAfter3And5Seconds ()
	{
		Parking p = Level ("9", "touch Heli Parking", "wait 3.4");
		Assert.Equal ("AnimCamera", Part ("camera"));
		// After 3.4 s the helicopter stands at the parking point under the animation camera, and
		// success follows by 3.6 s.
		Assert.Equal (p.posTempLevel1.transform.position, p.transform.position);
		Succeeds ("0.2");
	}

	[Fact]
	public void HittingAnObstacleStopsTheTimerAndShowsTheFailurePanelWithTheStoredScore ()
	{
		Level ("12", "wait 1.5", "touch Heli Obstacle", "wait 2");
		Assert.Equal ("failure", Part ("panels"));
		Assert.Equal ("800", Part ("failure total"));
		// The crash at 1.5 s stops the timer at "2", since 1.5 rounds up, and the 2 s that follow
		// do not change it.
		Assert.Equal ("2", Part ("time"));
	}

	[Fact]
	public void TimerShowsWholeSecondsRoundedUp ()
	{
		Level ("12", "wait 2.5");
		// 2.5 s rounds up to "3".
		Assert.Equal ("3", Part ("time"));
	}

	[Fact]
	public void PauseStopsTimeAndPlayGoesOn ()
	{
		Level ("12", "wait 1.5", "tap PauseButton", "wait 2");
		Assert.Equal ("pause", Part ("panels"));
		Assert.Equal ("2", Part ("time"));
		Play.Run ("tap Play_Button");
		Play.Run ("wait 1");
		Assert.Equal ("onScreen", Part ("panels"));
		// 1.5 s before the pause and 1 s after it make 2.5 s, shown as "3", so the 2 paused
		// seconds are not counted.
		Assert.Equal ("3", Part ("time"));
	}

	[Fact]
	public void RateUsAndTheFacebookPageOpenTheirAddresses ()
	{
		string written = Written (() => Level ("12", "tap RateUsURL", "tap fbLink"));
		Assert.Contains ("opened market://details?id=com.solnovik.animal.rescue.heli\n", written);
		Assert.Contains ("opened https://www.facebook.com/examplestudiogames\n", written);
	}
}
