/*
 * Spins its object every frame at per-axis rates, scaled by frame time.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {

	public float angleXPerSecond = 0f;
	public float angleYPerSecond = 0f;
	public float angleZPerSecond = 140f;

	void Update()
	{
		// Y and Z are divided by 7, so the default Z rate of 140 turns 20 degrees per second.
		transform.Rotate(angleXPerSecond * Time.deltaTime, angleYPerSecond * Time.deltaTime / 7, angleZPerSecond * Time.deltaTime / 7);
	}
}
