// The animal-rescue scene, built in code for the start: what gameplay and its parts look up.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Play
{
	/// <summary>The spawn point of terrain 0 (snow), 1 (savanna) or 2 (jungle), facing its animals.</summary>
	static Vector3 Spawn (int terrain) { return new Vector3 (terrain * 10, 10, 0); }

	/// <summary>
	/// Show finds these children by name with FindChild, so the two uses must keep the same names.
	/// </summary>
	static readonly string[] AnimalParts = { "Camera", "Move_Turn_Joystick", "Arrow", "PointingArrow" };

	/// <summary>
	/// Load sets CurrentLevel before LoadLevel("gameplay") runs this, and Show reads that value.
	/// </summary>
	static void BuildRescue ()
	{
		// Level returns this script, and that makes State choose Show(gameplay).
		gameplay g = Obj ("gameplay").AddComponent<gameplay> ();
		level = g;
		g.pnl_onScreen = Obj ("onScreen");
		g.pnl_success = Obj ("success");
		g.pnl_failure = Obj ("failure");
		g.pnl_pause = Obj ("pause");
		g.heliControls = Obj ("heliControls", g.pnl_onScreen);
		// The slider is under heliControls, which is under onScreen. If either is hidden, the
		// speed command refuses. Its value starts at 0, so move keeps the heli still.
		g.heliSpeed = Obj ("speed", g.heliControls).AddComponent<Slider> ();
		g.winScore = Obj ("score", g.pnl_onScreen).AddComponent<Text> ();
		g._time = Obj ("time", g.pnl_onScreen).AddComponent<Text> ();
		// The hold command takes its pointer handlers from these buttons.
		g.btn_ElongateRope = Obj ("elongate", g.pnl_onScreen);
		g.btn_ElongateRope.AddComponent<RopeSize> ();
		g.btn_ShortenRope = Obj ("shorten", g.pnl_onScreen);
		g.btn_ShortenRope.AddComponent<RopeShorten> ();

		// All three terrains are tagged at the origin, so each has a collider that
		// ContainerCollision reports as a terrain hit.
		g.Terrain = new [] { "snow", "savanna", "jungle" }.Select (name => Obj (name, tag: "Terrain")).ToArray ();
		g.SPsnow = new [] { Obj ("SPsnow", localPosition: Spawn (0)) };
		g.SPsavanna = new [] { Obj ("SPsavanna", localPosition: Spawn (1)) };
		g.SPjungle = new [] { Obj ("SPjungle", localPosition: Spawn (2)) };

		// Heli[0] is the free helicopter, Heli[1] the purchasable one; the cage hangs under the rope.
		g.Heli = new GameObject [2];
		// These arrays are indexed by inappurchase.count, just like Heli.
		g.rope = new GameObject [2];
		g.CagePosition = new GameObject [2];
		g.Cage = new GameObject [2];
		for (int i = 0; i < 2; i++) {
			// Both helis start at the snow spawn, (0, 10, 0).
			GameObject heli = g.Heli [i] = Obj ("Heli", localPosition: Spawn (0));
			heli.AddComponent<Rigidbody> ();
			heli.AddComponent<move> ().speed = g.heliSpeed;
			Obj ("Rotor", heli, new Vector3 (0, 1, 0)).AddComponent<Rotate> ();
			g.rope [i] = Obj ("rope", heli, new Vector3 (0, -1, 0));
			g.rope [i].transform.localScale = new Vector3 (0.1f, 0.456f, 0.1f);
			g.rope [i].AddComponent<Setparent> ().target = heli.transform;
			g.CagePosition [i] = Obj ("CagePosition", g.rope [i], new Vector3 (0, -0.5f, 0));
			// The cage's world position is (0, 7.4, 0), below the rope, which is at (0, 9, 0).
			g.Cage [i] = Obj ("Cage", heli, new Vector3 (0, -2.6f, 0));
			g.Cage [i].AddComponent<AnimalPark> ();
			GameObject body = Obj ("Rectangle020", g.Cage [i]);
			body.AddComponent<Rigidbody> ();
			body.AddComponent<ContainerCollision> ();
			// DoorMovement takes this spot, (0, 0, 1), as the closed position at its Start.
			Obj ("door", g.Cage [i], new Vector3 (0, 0, 1)).AddComponent<DoorMovement> ();
		}

		// One animal a level, 150 ahead of its terrain's spawn point, walking sideways.
		g.animalSnow = new GameObject [20];
		for (int i = 0; i < g.animalSnow.Length; i++) {
			// Levels 1-7 are on snow, 8-17 on savanna and 18-20 on jungle. For example, Animal10
			// is at Spawn(1) + (0, -10, 150), which is (10, 0, 150).
			GameObject animal = g.animalSnow [i] = Obj ("Animal" + (i + 1), null, Spawn (i < 7 ? 0 : i < 17 ? 1 : 2) + new Vector3 (0, -10, 150), "Animal");
			// A yaw of 90 makes forward (1, 0, 0), so MoveAnimal walks along +x at 0.5 a second.
			animal.transform.rotation = Quaternion.Euler (0, 90, 0);
			foreach (string child in AnimalParts)
				Obj (child, animal);
			animal.AddComponent<MoveAnimal> ();
			animal.AddComponent<NavMeshAgent> ();
			animal.AddComponent<JoystickEvent> ();
		}
		// All four fields share one empty array.
		g.animalSavanna = g.animalJungle = g.levels = g.sPositions = new GameObject [0];
		g.Hospital = Obj ("Hospital", null, new Vector3 (10, 0, 300), "Hospital");
		Obj ("Tree", null, new Vector3 (-40, 0, 250), "Obstacle");
		g.mainCamera = Obj ("mainCamera", null, new Vector3 (0, 30, -40));
		// The camera is bound to the heli that inappurchase.count selects when the scene is built.
		g.mainCamera.AddComponent<HeliLookAt> ().target = g.Heli [inappurchase.count].transform;
	}

	static string Show (gameplay g)
	{
		int h = inappurchase.count;
		// CurrentLevel values 1 to 20 map to animals 0 to 19.
		Transform animal = g.animalSnow [PlayerPrefs.GetInt ("CurrentLevel") - 1].transform;
		// The animal's parts are listed only while the animal itself shows.
		return " | panels " + Shown (g.pnl_onScreen, g.heliControls, g.pnl_pause, g.pnl_success, g.pnl_failure, g.mainCamera)
			+ " | buttons " + Shown (g.btn_ElongateRope, g.btn_ShortenRope)
			+ " | time " + g._time.text + " | score " + g.winScore.text + " | speed " + Text (g.heliSpeed.value)
			+ " | heli " + g.Heli [h].transform.position + " | cage " + g.Cage [h].transform.position
			+ " | animal " + (animal.gameObject.activeInHierarchy ? animal.position + " " + Shown (AnimalParts.Select (c => animal.FindChild (c).gameObject).ToArray ()) : "gone")
			+ " | rope " + Text (g.rope [h].transform.localScale.y) + " | rotor " + Text (g.Heli [h].transform.FindChild ("Rotor").rotation.eulerAngles.z);
	}
}
