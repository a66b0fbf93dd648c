/*
 * Sets the shared compl_camera_ctrl.pointerHeld flag to true on pointer press and to false on
 * release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class compl_camera_engine : EventTrigger {

	public override void OnPointerDown(PointerEventData data) {
		compl_camera_ctrl.pointerHeld = true;
	}

	public override void OnPointerUp(PointerEventData data) {
		compl_camera_ctrl.pointerHeld = false;
	}
}
