using UnityEngine;
public class Setparent : MonoBehaviour {

	public Transform target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame; a null target moves the object to the scene root.
		transform.SetParent(target);
	}
}
