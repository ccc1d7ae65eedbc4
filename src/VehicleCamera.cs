using UnityEngine;

/// <summary>
/// The camera that follows the helicopter, keeping the offset from it that it had at Start.
/// </summary>
public class VehicleCamera : MonoBehaviour {

	public Transform target;
	Vector3 offset;

	void Start () {
		offset = transform.position - target.position;
	}

	void Update () {
		transform.position = target.position + offset;
	}
}
