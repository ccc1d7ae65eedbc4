using UnityEngine;

/// <summary>
/// Inside the cage: set when the animal walks in.
/// </summary>
public class AnimalPark : MonoBehaviour {

	public static bool isAnimalParked;

	void Start () {
		isAnimalParked = false;
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Animal") {
			isAnimalParked = true;
		}
	}
}
