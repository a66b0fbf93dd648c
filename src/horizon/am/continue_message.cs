/*
 * While canShow is true, slides this object toward marker2 for ten seconds and then back toward
 * marker1. After twelve seconds it clears canShow and resets the timer for the next showing.
 */
using UnityEngine;

public class continue_message : MonoBehaviour {

	//скрипт показа всплывающего сообщения о возможности продолжения поездки

	public RectTransform marker1, marker2;
	private float standBy = 0f;
	public bool canShow = false;

	void Update () {
		if (canShow == true) {
			standBy += 1f * Time.deltaTime;
			if (standBy <= 10.0f) {
				// Lerp by 0.1 closes a tenth of the remaining gap each frame, so the easing speed
				// depends on the frame rate.
				transform.position = Vector3.Lerp (transform.position, marker2.position, 0.1f);
			} else {
				transform.position = Vector3.Lerp (transform.position, marker1.position, 0.1f);
			}
			if (standBy >= 12.0f) {
				canShow = false;
				standBy = 0.0f;
			}
		}
	}
}
