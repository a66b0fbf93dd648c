/*
 * Calls Control_angar.cmeraActive with true while a pointer is held down on this UI element and
 * with false when it is released.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class scroll_port : EventTrigger {

	public override void OnPointerDown (PointerEventData data)
	{
		Control_angar.cmeraActive (true);
	}

	public override void OnPointerUp (PointerEventData data)
	{
		Control_angar.cmeraActive (false);
	}
}
