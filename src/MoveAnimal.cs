using UnityEngine;

/// <summary>
/// The animal walking on its own while nobody steers it.
/// </summary>
public class MoveAnimal : MonoBehaviour {

	public float speed = 0.5f;

	void Update () {
		transform.position += transform.forward * speed * Time.deltaTime;
	}
}
