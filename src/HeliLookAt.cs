using UnityEngine;

/// <summary>
/// On the main camera: turns it toward its target, the helicopter, each frame. gameplay sets num
/// to 1 once the animal is in the cage.
/// </summary>
public class HeliLookAt : MonoBehaviour {

	public static int num;
	public Transform target;

	void Update () {
		transform.LookAt (target);
	}
}
