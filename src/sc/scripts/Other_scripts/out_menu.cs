/*
 * Unloads the "general" scene on start and switches the label to English when that language is
 * set. Each frame it loads "menu" once "general" is no longer loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class out_menu : MonoBehaviour {
	
	public Text unloadingText;

	void Start () {
		SceneManager.UnloadScene("general");
		if (PlayerPrefs.GetString ("currentLang") == "eng") {
			unloadingText.text = "unloading...";
		}
	}
	
	void Update () {
		if (!SceneManager.GetSceneByName("general").isLoaded){
			SceneManager.LoadScene("menu");
		}
	}
}
