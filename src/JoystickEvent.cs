using UnityEngine;

/// <summary>
/// The animal steered by the player with the on-screen joystick.
/// </summary>
public class JoystickEvent : MonoBehaviour {

	public float speed = 15f;

	void Update () {
		transform.position += new Vector3 (Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical")) * speed * Time.deltaTime;
	}
}
