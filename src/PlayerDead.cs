using UnityEngine;

/// <summary>
/// On a Parking level's helicopter: set when it flies into an obstacle.
/// </summary>
public class PlayerDead : MonoBehaviour {

	public static bool atack;

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Obstacle") {
			atack = true;
		}
	}
}
