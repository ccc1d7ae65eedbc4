// The scene of the levels that Parking runs, built in code for the start: every public field of
// Parking filled. Only the level's own destination, fire (on levels that have one) and container show.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Play
{
	/// <summary>Where level n hovers, over its ladder base: the run there and the climb take a few seconds each.</summary>
	static Vector3 Hover (int n) { return new Vector3 (n + 3, 12, 100); }

	/// <summary>
	/// Builds the scene that Application.LoadLevel("Parking") asks for, after the old scene is
	/// unloaded, and fills the fields of Parking with these new objects.
	/// </summary>
	static void BuildFire ()
	{
		// A missing or non-numeric argument gives -1, so no destination, fire or container is
		// active. For example, "8" activates Destination8 and Container8, but not Fire8, because
		// Destination8 is Untagged.
		int argument = int.TryParse (MadLevelManager.MadLevel.arguments, out int n) ? n : -1;
		GameObject heli = Obj ("Heli", null, new Vector3 (0, 12, 0));
		Parking p = heli.AddComponent<Parking> ();
		// Play.Level returns this script, and that makes State choose Show(Parking).
		level = p;
		heli.AddComponent<PlayerDead> ();
		p.Heli = new [] { heli };
		// Obj sets localPosition after parenting, so Water sits at the heli's position plus (0,
		// -1, 0), which is (0, 11, 0), and it moves with the heli.
		p.Water = new [] { Obj ("Water", heli, new Vector3 (0, -1, 0)) };
		p.PosLadderHeli = new [] { Obj ("PosLadderHeli", heli, new Vector3 (0, -2, 0)).transform };

		// Levels 1-3 and 12-19 put out a fire, 4-6 drop aid, 7-11 pick up a container.
		p.Destinations = Enumerable.Range (0, 20).Select (i => Obj ("Destination" + i, null, Hover (i) - new Vector3 (0, 12, 0), i >= 4 && i <= 6 ? "DestinationHelp" : i >= 7 && i <= 11 ? "Untagged" : "Cylinder", i == argument)).ToArray ();
		// The index here matches the index of Destinations, so Fire i sits on Destination i. It
		// shows only on the chosen level, and only when that destination is tagged Cylinder.
		p.Fire = p.Destinations.Select ((d, i) => Obj ("Fire" + i, null, d.transform.position, active: i == argument && d.tag == "Cylinder")).ToArray ();
		// Array index i - 7 holds Container i. For example, Container7 is at (70, 0, 150).
		p.Container = Enumerable.Range (7, 5).Select (i => Obj ("Container" + i, null, new Vector3 (i * 10, 0, 150), "Container", i == argument)).ToArray ();
		// These are tagged, so each gets a collider. They are active on every level.
		GameObject[] second = Enumerable.Range (1, 5).Select (i => Obj ("SecDestination" + i, null, new Vector3 (i * 10, 0, 300), "SecDestination")).ToArray ();
		p.SecDestination1 = second [0];
		p.SecDestination2 = second [1];
		p.SecDestination3 = second [2];
		p.SecDestination4 = second [3];
		p.SecDestination5 = second [4];
		// WateringPosition2-4 and 13-20, AidDistributionPos5-7 and ladderBasePointer13-20 serve level n - 1.
		foreach (string place in new [] { "WateringPosition", "AidDistributionPos", "ladderBasePointer" })
			for (int i = 1; i < 20; i++) {
				// Suffixes run from 2 to 20. Names that Parking lacks return null and are skipped.
				FieldInfo field = typeof (Parking).GetField (place + (i + 1));
				// The watering and aid points stay at hover height, and only ladderBasePointer
				// drops to the ground. For example, WateringPosition13 is at Hover(12), which is
				// (15, 12, 100).
				if (field != null) field.SetValue (p, Obj (field.Name, null, Hover (i) - new Vector3 (0, place == "ladderBasePointer" ? 12 : 0, 0)));
			}
		// The packs sit on the ground under Hover(level), stepped back along x. For Food(4) that
		// gives (7,0,100), (6,0,100) and (5,0,100), and the first of these is Destination4's spot.
		GameObject[] Food (int level) { return Enumerable.Range (0, 3).Select (i => Obj ("Food" + level + "." + i, null, Hover (level) - new Vector3 (i, 12, 0))).ToArray (); }
		p.FoodPacks = Food (4);
		p.FoodPacks1 = Food (5);
		p.FoodPacks2 = Food (6);

		p.Rope = Obj ("Rope", null, new Vector3 (0, 0, 50));
		p.ladder = Obj ("ladder");
		p.ladderTopPointer = Obj ("ladderTopPointer", p.ladder);
		p.sheeda = Obj ("sheeda", null, new Vector3 (0, 0, 100));
		// This is the Animator that Show reads. It reports "still" until something calls Play on
		// it.
		p.sheeda.AddComponent<Animator> ();
		p.MainCamera = Obj ("MainCamera", null, new Vector3 (0, 17, -15));
		// The target is set before the first frame, because VehicleCamera's Start takes the offset
		// (0, 5, -15) from it.
		p.MainCamera.AddComponent<VehicleCamera> ().target = heli.transform;
		p.SecCamera = Obj ("SecCamera", null, new Vector3 (0, 8, 80));
		p.AnimCamera = Obj ("AnimCamera", null, new Vector3 (10, 5, -110));
		// Show lists AnimCamera only while MainCamera is inactive.
		p.AnimCamera.SetActive (false);
		p.AnimHeli = new GameObject [0];
		p.posTempLevel1 = Obj ("posTempLevel1", null, new Vector3 (0, 0, -100));
		Obj ("Helipad", null, new Vector3 (0, 0, -100), "Parking");
		// A PlayerDead collision with this Obstacle sets PlayerDead.atack.
		Obj ("Tower", null, new Vector3 (-40, 0, 60), "Obstacle");

		p.Pnl_OnScreen = Obj ("onScreen");
		p.Pnl_Pause = Obj ("pause");
		p.Pnl_Success = Obj ("success");
		p.Pnl_Failure = Obj ("failure");
		// The success and failure totals share the name "total", so GameObject.Find returns
		// whichever of them is the first active one.
		p._time = Obj ("time", p.Pnl_OnScreen).AddComponent<Text> ();
		p._scor = Obj ("score", p.Pnl_OnScreen).AddComponent<Text> ();
		p.totalscoreText = Obj ("total", p.Pnl_Success).AddComponent<Text> ();
		p.failureTotalScoreText = Obj ("total", p.Pnl_Failure).AddComponent<Text> ();
	}

	static string Show (Parking p)
	{
		Animator rescuer = p.sheeda.GetComponent<Animator> ();
		// This order (destinations, fires, water, food, second destinations, ladder) is the order
		// of the "shows" names in the output.
		GameObject[] shows = p.Destinations.Concat (p.Fire).Concat (p.Water).Concat (p.FoodPacks).Concat (p.FoodPacks1).Concat (p.FoodPacks2)
			.Concat (new [] { p.SecDestination1, p.SecDestination2, p.SecDestination3, p.SecDestination4, p.SecDestination5, p.ladder }).ToArray ();
		// The heli's position is shown by activeSelf, so a hidden parent would not hide it here.
		return " | panels " + Shown (p.Pnl_OnScreen, p.Pnl_Pause, p.Pnl_Success, p.Pnl_Failure)
			+ " | time " + p._time.text + " | score " + p._scor.text + " | total " + p.totalscoreText.text + " | failure total " + p.failureTotalScoreText.text
			+ " | heli " + (p.Heli [0].activeSelf ? p.Heli [0].transform.position.ToString () : "hidden") + " | shows " + Shown (shows)
			+ " | rescuer " + (p.sheeda.activeSelf ? p.sheeda.transform.position + " " + (rescuer.playing ? rescuer.state : "still") : "gone")
			+ " | camera " + (p.MainCamera.activeSelf ? "main " + p.MainCamera.transform.position : Shown (p.AnimCamera));
	}
}
