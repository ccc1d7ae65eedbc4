using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// While the button is held, ShortenRope is called once per frame. press is static, so every
/// RopeShorten instance shares it.
/// </summary>
public class RopeShorten : MonoBehaviour,IPointerUpHandler,IPointerDownHandler{
	gameplay xyz;
	static bool press;
	// Use this for initialization
	void Start () {
		press=false;
		// If the scene has no gameplay object, xyz is null and the first press throws.
		xyz = FindObjectOfType (typeof(gameplay)) as gameplay;
	}
	public void OnPointerDown(PointerEventData eventData)
	{
		press = true;
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		press = false;
	}
	// Update is called once per frame
	void Update () 
	{
		if (press == true) {
			Debug.Log ("Execcuting");
			xyz.ShortenRope ();
		}
	}
}
