/*
 * While its button is held, calls gameplay.ElongateRope every frame. When HeliLookAt.num is 1, the
 * first two presses each lengthen the rope for a single frame however long they are held; later
 * presses work normally.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class RopeSize : MonoBehaviour,IPointerUpHandler,IPointerDownHandler {

	gameplay gameplayScript;
	static bool press;
	int shortPresses;
	// Use this for initialization
	void Start () {
		shortPresses=0;
		press=false;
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
			if(HeliLookAt.num==1 && shortPresses<2)
			{
				press = false;
				shortPresses++;
			}
			Debug.Log ("Button is pressed");
			gameplayScript.ElongateRope ();
		}
	}
}
