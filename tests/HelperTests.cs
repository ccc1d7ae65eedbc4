/*
 * Gives each test a fresh start and checks two small components: one that turns its object each
 * frame and one that keeps an object under a target. Tests share static state (stored prefs, time
 * scale, two counters and the console), so the assembly attribute stops tests from running in
 * parallel and the base constructor resets that state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts as a new run of the game does.</summary>
public abstract class NewRun
{
	protected NewRun ()
	{
		// xUnit builds a new test object for each test, so this reset runs before every test.
		// Derived constructors run after it, so values they store are kept.
		PlayerPrefs.stored.Clear ();
		Time.timeScale = 1;
		HeliLookAt.num = 0;
		inappurchase.count = 0;
	}

	/// <summary>What playing writes to standard output and to the log.</summary>
	protected static string Written (Action play)
	{
		// Both writers are saved so that they can be put back. Output and log go into one buffer,
		// which keeps their relative order.
		TextWriter output = Console.Out, log = Console.Error;
		StringWriter written = new StringWriter ();
		Console.SetOut (written);
		Console.SetError (written);
		try {
			play ();
		} finally {
			Console.SetOut (output);
			Console.SetError (log);
		}
		return written.ToString ();
	}
}

public class HelperTests : NewRun
{
	[Fact]
	public void RotateTurnsDegreesASecondWithYAndZDividedBy7 ()
	{
		Application.LoadLevel ("Test");
		Rotate rotor = new GameObject ("Rotor").AddComponent<Rotate> ();
		rotor.angleXPerSecond = 10;
		rotor.angleYPerSecond = 70;
		// Sixty frames of 1/60 s make one second, so the expected angles are one second of
		// turning: Y at 70 a second ends at 10.
		for (int i = 0; i < 60; i++) Engine.Frame (1 / 60f);
		Assert.True (Vector3.Distance (new Vector3 (10, 10, 20), rotor.transform.rotation.eulerAngles) < 0.001f);
	}

	[Fact]
	public void SetparentHoldsTheObjectUnderItsTargetWhereItStands ()
	{
		Application.LoadLevel ("Test");
		GameObject heli = new GameObject ("Heli"), rope = new GameObject ("rope");
		heli.transform.position = new Vector3 (0, 10, 0);
		rope.transform.position = new Vector3 (0, 8, 0);
		rope.AddComponent<Setparent> ().target = heli.transform;
		Engine.Frame (1 / 60f);
		// No frame runs after the move, so the rope has to keep its 2-unit drop below the heli
		// without any per-frame update.
		heli.transform.position += new Vector3 (5, 0, 0);
		Assert.Equal (new Vector3 (5, 8, 0), rope.transform.position);
	}
}
