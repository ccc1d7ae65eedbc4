using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The helicopter's flight: forward at the speed slider's value, in units a second.
/// </summary>
public class move : MonoBehaviour {

	public Slider speed;

	void Update () {
		transform.position += transform.forward * speed.value * Time.deltaTime;
	}
}
