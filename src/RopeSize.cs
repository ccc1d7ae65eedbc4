using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// While held, ElongateRope is called once per frame. press is static and shared by all RopeSize
/// instances.
/// </summary>
public class RopeSize : MonoBehaviour,IPointerUpHandler,IPointerDownHandler {

	gameplay xyz;
	static bool press;
	int x;
	// Use this for initialization
	void Start () {
		x=0;
		press=false;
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
			// While HeliLookAt.num is 1, the first two presses in this object's lifetime stretch
			// the rope for only one frame each.
			if(HeliLookAt.num==1 && x<2)
			{
				press = false;
				x++;
			}
			Debug.Log ("Button is pressed");
			xyz.ElongateRope ();
		}
	}
}
