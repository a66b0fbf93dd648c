/*
 * Runs the exit menu: quit, return to the "Out" scene, close the menu, and a simple-graphics
 * toggle stored as 1 or 0 under the "simpleGraphics" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class exit_menu : MonoBehaviour {

	//скрипт меню выхода

	public Button exitBtn, backToMenuBtn, backBtn;
	public AudioSource audioUnit;
	public AudioClip checkSound;
	public Toggle graphicToggle;
	public train_controller tr_ctrl;

	void Start () {
		exitBtn.onClick.AddListener (exitClick);
		backToMenuBtn.onClick.AddListener (backToMenu);
		backBtn.onClick.AddListener (backClick);
		graphicToggle.onValueChanged.AddListener (graphicClick);
		// The listener is added first, so setting isOn here fires graphicClick on a change, which
		// writes the same value back. Without the key, the toggle keeps its Inspector state.
		if (PlayerPrefs.HasKey ("simpleGraphics")) {
			if (PlayerPrefs.GetInt("simpleGraphics") == 1)
				graphicToggle.isOn = true;
			else
				graphicToggle.isOn = false;
		}
	}

	void backClick () {
		audioUnit.PlayOneShot (checkSound);
		this.gameObject.SetActive (false);
	}

	void graphicClick (bool chg) {
		if (chg == true)
			PlayerPrefs.SetInt ("simpleGraphics", 1);
		else
			PlayerPrefs.SetInt ("simpleGraphics", 0);
	}

	void exitClick () {
		Application.Quit ();
	}

	void backToMenu () {
		tr_ctrl.expFloat = 0f;
		// Static fields survive scene loads, so the controller position and current train are
		// reset before "Out" loads.
		train_controller.controllerPosition = "N";
		Control_angar.currentTrain = "81-717";
		SceneManager.LoadScene ("Out");
	}

	void Update () {
	
	}
}
