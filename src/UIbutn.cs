/*
 * Turns pointer press and release on this UI element into input, which Update sets to 1 while a
 * press is held and 0 otherwise.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIbutn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	
	public float input;
	public bool pressing;
	public float sensitivity = 3.0f;


	public void OnPointerDown (PointerEventData eventData){
		pressing = true;
	}
	
	public void OnPointerUp (PointerEventData eventData){
		pressing = false;
	}



	void Update () {

		if (pressing)
		{
			input = 1f;
		}
		else
		{
			input = 0f;
		}

		if (input < 0f)
			input = 0f;
		if (input > 1f)
			input = 1f;
	}




}
