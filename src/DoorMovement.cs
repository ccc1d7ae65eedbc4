using UnityEngine;

/// <summary>
/// The cage's door: while moveDoorUp is true it slides up to its open height, while false back
/// down to where it started.
/// </summary>
public class DoorMovement : MonoBehaviour {

	public static bool moveDoorUp;
	public float openHeight = 1.5f;
	public float speed = 1.5f;
	Vector3 closed;

	void Start () {
		closed = transform.localPosition;
	}

	void Update () {
		Vector3 target = moveDoorUp ? closed + new Vector3 (0, openHeight, 0) : closed;
		transform.localPosition = Vector3.MoveTowards (transform.localPosition, target, speed * Time.deltaTime);
	}
}
