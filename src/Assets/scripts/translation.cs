/*
 * Language picker: Start unloads the menu scene if it is loaded, wires the buttons and disables
 * the button of the saved language. The language clicks swap which button is disabled and remember
 * the choice. OK saves the choice as currentLang, sets firstRun to 1 and loads the menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class translation : MonoBehaviour
{
    public Button eng;
    public Button rus;
    public Button ok;
    /// <summary>
    /// Stays eng unless a saved rus value or a click changes it.
    /// </summary>
    string selected = "eng";
    void Start()
    {
        if (SceneManager.GetSceneByName("menu").isLoaded)
        {
            SceneManager.UnloadScene("menu");
        }
        eng.onClick.AddListener(EngClick);
        rus.onClick.AddListener(RusClick);
        ok.onClick.AddListener(okClick);
        // The disabled button marks the current choice.
        if (PlayerPrefs.HasKey("currentLang"))
        {
            if(PlayerPrefs.GetString("currentLang") == "eng")
            {
                rus.interactable = true;
                eng.interactable = false;
            }
            if (PlayerPrefs.GetString("currentLang") == "rus")
            {
                rus.interactable = false;
                eng.interactable = true;
                selected = "rus";
            }
        }
    }
    void RusClick()
    {
        rus.interactable = false;
        eng.interactable = true;
        selected = "rus";
    }
    void EngClick()
    {
        eng.interactable = false;
        rus.interactable = true;
        selected = "eng";
    }
    void okClick()
    {
        if (selected == "eng")
        {
            PlayerPrefs.SetString("currentLang", "eng");
        }
        if (selected == "rus")
        {
            PlayerPrefs.SetString("currentLang", "rus");
        }
        // firstRun is stored as 1 on every confirm.
        PlayerPrefs.SetInt("firstRun", 1);
        SceneManager.LoadScene("menu");
    }
}
