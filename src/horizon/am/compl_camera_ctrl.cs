/*
 * Makes the mouse-look rotator of one cabin or salon camera active only while a UI pointer is held
 * down. compl_camera_engine sets the static pointerHeld flag from pointer events. Each frame
 * Update reads that flag together with the static Control_angar.currentTrain and
 * trs_script.cameraButtonClicked, and enables or disables only the rotator for that train and
 * camera. A train string that matches none of the six checks, or a button value other than
 * "cabCam" or "salonCam", leaves every rotator as it is.
 */
using UnityEngine;

public class compl_camera_ctrl : MonoBehaviour {

	//скрипт управления кабинными камерами

	public trainSystemsControl trs_script;
	/// <summary>
	/// Static, so every instance shares it and compl_camera_engine writes it directly without
	/// holding a reference.
	/// </summary>
	public static bool pointerHeld = false;

	/// <summary>
	/// There is one cab rotator and one salon rotator per train. A field is dereferenced only when
	/// its train and button are the ones selected, so only the pairs in use need assigning.
	/// </summary>
	public UnityStandardAssets.Utility.SimpleMouseRotator salonCam717, cabCam717, salonCam143, cabCam143, cabCam720, salonCam720, cabCam760, salonCam760, salonCam707, cabCam707, salonCam8p6, cabCam8p6;

	void Update () {
		// The flag is applied every frame rather than only when it changes, so enabled is
		// rewritten on each Update.
		if (pointerHeld == true) {

			//717
			if (Control_angar.currentTrain == "81-717") {
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam717.enabled = true;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam717.enabled = true;
				}
			}

			//143
			if (Control_angar.currentTrain == "R143") {
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam143.enabled = true;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam143.enabled = true;
				}
			}

			//760
			if (Control_angar.currentTrain == "81-760") {
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam760.enabled = true;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam760.enabled = true;
				}
			}

			//720
			if (Control_angar.currentTrain == "81-720") {
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam720.enabled = true;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam720.enabled = true;
				}
			}

			//707
			if (Control_angar.currentTrain == "81-707") {
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam707.enabled = true;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam707.enabled = true;
				}
			}

			//717.6
			if (Control_angar.currentTrain == "81-717.6") {
				// The "81-717.6" train uses the fields with the 8p6 suffix.
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam8p6.enabled = true;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam8p6.enabled = true;
				}
			}
		} else {
			//717
			if (Control_angar.currentTrain == "81-717") {
				// On release, only the rotator that matches the current train and button is
				// disabled. If either value changed while the pointer was held, the rotator
				// enabled earlier keeps its state.
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam717.enabled = false;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam717.enabled = false;
				}
			}

			//143
			if (Control_angar.currentTrain == "R143") {
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam143.enabled = false;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam143.enabled = false;
				}
			}

			//760
			if (Control_angar.currentTrain == "81-760") {
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam760.enabled = false;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam760.enabled = false;
				}
			}

			//720
			if (Control_angar.currentTrain == "81-720") {
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam720.enabled = false;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam720.enabled = false;
				}
			}

			//707
			if (Control_angar.currentTrain == "81-707") {
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam707.enabled = false;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam707.enabled = false;
				}
			}

			//717.6
			if (Control_angar.currentTrain == "81-717.6") {
				if (trs_script.cameraButtonClicked == "cabCam") {
					cabCam8p6.enabled = false;
				}
				if (trs_script.cameraButtonClicked == "salonCam") {
					salonCam8p6.enabled = false;
				}
			}
		}
	}
}
