using UnityEngine;

/// <summary>
/// On the cage's body: tells gameplay when the cage meets the terrain, the hospital or an obstacle.
/// </summary>
public class ContainerCollision : MonoBehaviour {

	public static bool hasContainerHitted;
	public static bool hasContainerHittedClinic;
	public static bool isHeliCrashed;

	void Start () {
		// Static flags outlive a scene load, so each level starts with them cleared.
		hasContainerHitted = false;
		hasContainerHittedClinic = false;
		isHeliCrashed = false;
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Terrain") {
			hasContainerHitted = true;
		}
		if (col.gameObject.tag == "Hospital") {
			hasContainerHittedClinic = true;
		}
		if (col.gameObject.tag == "Obstacle") {
			isHeliCrashed = true;
		}
	}
}
