using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// While the button is held, ShortenRope is called once per frame. press is static, so every
/// RopeShorten instance shares it.
/// </summary>
public class RopeShorten : MonoBehaviour,IPointerUpHandler,IPointerDownHandler{
	gameplay gameplayScript;
	static bool press;
	// Use this for initialization
	void Start () {
		press=false;
		// If the scene has no gameplay object, gameplayScript is null and the first press throws.
		gameplayScript = FindObjectOfType (typeof(gameplay)) as gameplay;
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
			gameplayScript.ShortenRope ();
		}
	}
}
