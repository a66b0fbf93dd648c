/*
 * Runs the main menu canvas. Start restores saved settings from PlayerPrefs, sets English labels
 * when chosen, finds panels by fixed child indices and wires each button. Panel-opening handlers
 * first call cancelButtonClick to close whatever is open, then set okButtonTarget and
 * cancelButtonTarget so the shared ok and cancel buttons act on the right panel. Update runs the
 * fades requested through canShowBg, canHideBg and canGoToAngar. Once the loading overlay is
 * opaque, Update drives processLoadingOperation every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour {

	private Slider qualitySelector;
	private Image background;
	private Image goAngarImage;

	private GameObject qualButton;
	private GameObject cancelButton;
	private GameObject newGameButton;
	private GameObject goAngarBg;
	private GameObject okButton;
	private GameObject contButton;
	private GameObject aboutButton;

	private int previousPos;

	private bool canShowBg;
	private bool canHideBg;
	private bool canGoToAngar;

	private bool canActive = false;

	private string okButtonTarget;
	private string cancelButtonTarget;

	/// <summary>
	/// The quality and new-game handlers set this to "lima" just before calling cancelButtonClick,
	/// so closing the old panel does not start the background fade-out while a new one opens.
	/// cancelButtonClick then sets it to "foxtrot", so a later cancel does fade out.
	/// </summary>
	private string state;
	private float loadProgress = 0;
	private float tempLoadProgress = 0;

	private AudioSource mainAudio;

	private RectTransform progressBar;
	private Text loadText;

	private AsyncOperation loadGenLevel;

	public GameObject aboutBg;
	public Button exitFromAbout;
	public Toggle checkbox;
	public Toggle glassCheck;

	public Button chgLang;
	private bool loadOnce = false;

	//////////////////////////////
	public Text newGameButtonTxt;
	public Text contButtonTxt ;
	public Text settingsButtonTxt ;
	public Text aboutButtonTxt ;
	public Text exitButtonTxt ;
	public Text closeAboutButtonTxt;
	public Text cancelBtnText;
	public Text okButtonText ;
	public Text qual1 ;
	public Text qual2 ;
	public Text qual3 ;
	public Text qual4;
	public Text wantToStartTxt ;
	public Text aboutTxt;
	public Text changeLangBtn ;
	public Text progressTextTranslate ;
	public Text checkboxText ;
	public Text reflCheckText;
	public Text qualText ;
	private Text[] qualityTextsBold = new Text[4];






	// Use this for initialization
	void Start () {
		// If the "Out" scene is still loaded alongside the menu, it is unloaded.
		if (SceneManager.GetSceneByName ("menu").isLoaded) {
			if (SceneManager.GetSceneByName ("Out").isLoaded) {
				SceneManager.UnloadScene ("Out");
			}
		}

		if (PlayerPrefs.HasKey ("simpleGraphics")) {
			if (PlayerPrefs.GetInt ("simpleGraphics") == 1) {
				checkbox.isOn = true;
			} else {
				checkbox.isOn = false;
			}
		}

		if (PlayerPrefs.HasKey ("reflections")) {
			if (PlayerPrefs.GetInt ("reflections") == 1) {
				glassCheck.isOn = true;
			} else {
				glassCheck.isOn = false;
			}
		}
		
		/// translate
		if (PlayerPrefs.GetString ("currentLang") == "eng") {
			// Only "eng" rewrites the labels; any other or missing value keeps the text authored
			// in the scene.
			newGameButtonTxt.text = "New Game";
			contButtonTxt.text = "Continue Game";
			settingsButtonTxt.text = "Settings";
			aboutButtonTxt.text = "About";
			exitButtonTxt.text = "Quit";
			closeAboutButtonTxt.text = "close";
			cancelBtnText.text = "cancel";
			okButtonText.text = "ok";
			qual1.text = "Fast";
			qual2.text = "Medium";
			qual3.text = "Good";
			qual4.text = "Maximal";
			wantToStartTxt.text = "Are you sure you want to start a new game?";
			aboutTxt.text = "Subway Simulator. Example Studio, 2016. All Right Reserved. Programming: John Doe.   3D-modelling and design: Jane Roe";
			changeLangBtn.text = "Change language";
			progressTextTranslate.text = "Prepearing...";
			checkboxText.text = "Activate Simple Lighting System (game restart required)";
			reflCheckText.text = "Activate mirrors (station only)";
			qualText.text = "Graphics quality";
		}

		chgLang.onClick.AddListener (changeLang);
		// The quality level is fixed at 4 whatever the slider shows; in this class the slider
		// value is only saved to PlayerPrefs.
		QualitySettings.SetQualityLevel (4);

		// The four quality captions are children 3 to 6 of the slider object. OnSliderChange
		// indexes them by slider value, so the slider must range 0 to 3.
		qualityTextsBold[0] = transform.GetChild (2).GetChild (0).GetChild (3).GetComponent <Text>();
		qualityTextsBold[1] = transform.GetChild (2).GetChild (0).GetChild (4).GetComponent <Text>();
		qualityTextsBold[2] = transform.GetChild (2).GetChild (0).GetChild (5).GetComponent <Text>();
		qualityTextsBold[3] = transform.GetChild (2).GetChild (0).GetChild (6).GetComponent <Text>();

		qualitySelector = transform.GetChild (2).GetChild (0).GetComponent<Slider>();
		previousPos = (int)qualitySelector.value;

		if (PlayerPrefs.HasKey ("openedCamp") && PlayerPrefs.GetInt ("openedCamp") == 1) {
			transform.GetChild (3).GetChild (1).GetComponent<Button>().interactable = true;
		}

		// Saved "qual" is one-based while the slider is zero-based, so a stored 3 puts the slider
		// at 2 and bolds the third caption. OnSliderChange is called by hand because its listener
		// is attached only further down.
		if (PlayerPrefs.HasKey ("qual")) {
			qualitySelector.value = PlayerPrefs.GetInt ("qual") - 1f;
			OnSliderChange(PlayerPrefs.GetInt ("qual") - 1f);
		}

		// Writing the value back means the key exists after the first run.
		PlayerPrefs.SetInt ("qual", (int)qualitySelector.value + 1);
		background = transform.GetChild (2).GetComponent<Image> ();
		qualitySelector.onValueChanged.AddListener(OnSliderChange);

		qualButton = transform.GetChild (3).GetChild (2).gameObject;
		qualButton.GetComponent<Button> ().onClick.AddListener (QualBtnClick);

		cancelButton = transform.GetChild (2).GetChild (1).GetChild (1).gameObject;
		cancelButton.GetComponent<Button> ().onClick.AddListener (cancelButtonClick);

		newGameButton = transform.GetChild (3).GetChild (0).gameObject;
		newGameButton.GetComponent<Button> ().onClick.AddListener (newGameButtonClick);

		goAngarBg = transform.GetChild (5).gameObject;

		okButton = transform.GetChild (2).GetChild (1).GetChild (0).gameObject;
		okButton.GetComponent<Button> ().onClick.AddListener (okButtonClick);

		// This button is the one enabled above when openedCamp is 1; it skips confirmation and
		// starts loading directly.
		transform.GetChild (3).GetChild (1).GetComponent<Button> ().onClick.AddListener (AproveGoToAngar);
		transform.GetChild (3).GetChild (4).GetComponent<Button> ().onClick.AddListener (exitButtonClick);

		aboutButton = transform.GetChild (3).GetChild (3).gameObject;
		aboutButton.transform.GetComponent<Button> ().onClick.AddListener (aboutButtonClick);
		mainAudio = transform.GetComponent<AudioSource> ();
		exitFromAbout.onClick.AddListener (exitFromAboutClick);
	}

	/// <summary>
	/// Unbolds the caption remembered in previousPos and bolds the one for the new value, so one
	/// caption stays bold.
	/// </summary>
	private void OnSliderChange(float value) {
		qualityTextsBold [previousPos].fontStyle = FontStyle.Normal;
		previousPos = (int)value;
		qualityTextsBold [(int)value].fontStyle = FontStyle.Bold;
	}

	/// <summary>
	/// Closes any open panel first; "lima" keeps that from fading the background out. It then
	/// highlights this button, starts the fade-in and shows the slider panel with ok and cancel
	/// aimed at "quality".
	/// </summary>
	private void QualBtnClick () {
		state = "lima";
		cancelButtonClick ();
		ColorBlock colors = qualButton.GetComponent<Button> ().colors;
		colors.normalColor = new Color32 (0, 86, 255, 255);
		qualButton.GetComponent<Button> ().colors = colors;
		canShowBg = true;
		transform.GetChild (2).GetChild (0).gameObject.SetActive(true);
		transform.GetChild (2).GetChild (1).gameObject.SetActive(true);
		okButtonTarget = "quality";
		cancelButtonTarget = "quality";
	}

	/// <summary>
	/// Shared close routine: hides the about panel if it is open, then hides the panel named by
	/// cancelButtonTarget and restores that button's colour. While the target is still unset, only
	/// the new-game button's colour is reset.
	/// </summary>
	private void cancelButtonClick () {
		ColorBlock colors;
		if (aboutBg.activeSelf) {
			Debug.LogError ("clear");
			aboutBg.SetActive (false);
			colors = aboutButton.GetComponent<Button> ().colors;
			colors.normalColor = new Color32 (3, 161, 255, 255);
			aboutButton.GetComponent<Button> ().colors = colors;
		}

		mainAudio.PlayOneShot (mainAudio.clip);
		GameObject targetButton = newGameButton;

		if (cancelButtonTarget == "quality") {
			transform.GetChild (2).GetChild (0).gameObject.SetActive(false);
			targetButton = qualButton;
		} if (cancelButtonTarget == "gameStart") {
			transform.GetChild (2).GetChild (2).gameObject.SetActive(false);
			targetButton = newGameButton;
		}

		colors = targetButton.GetComponent<Button> ().colors;
		colors.normalColor = new Color32 (3, 161, 255, 255);
		targetButton.GetComponent<Button> ().colors = colors;
		transform.GetChild (2).GetChild (1).gameObject.SetActive(false); 

		if (state != "lima") {
			canHideBg = true;
		}

		state = "foxtrot";
	}

	/// <summary>
	/// For "quality", the slider is saved one-based along with both toggles as 1 or 0. For
	/// "gameStart", level flags are zeroed only where they already exist, then loading begins. Both
	/// paths end in cancelButtonClick, which closes the panel and fades the background out.
	/// </summary>
	private void okButtonClick () {
		if (okButtonTarget == "quality") {
			PlayerPrefs.SetInt ("qual", (int)qualitySelector.value + 1);

			if (checkbox.isOn) {
				PlayerPrefs.SetInt ("simpleGraphics", 1);
			} else {
				PlayerPrefs.SetInt ("simpleGraphics", 0);
			}

			if (glassCheck.isOn) {
				PlayerPrefs.SetInt ("reflections", 1);
			} else {
				PlayerPrefs.SetInt ("reflections", 0);
			}
		} if (okButtonTarget == "gameStart") {
			// все обнуляем
			if (PlayerPrefs.HasKey ("secondLevelAprove")) {
				PlayerPrefs.SetInt ("secondLevelAprove", 0);
			}

			if (PlayerPrefs.HasKey ("thirdLevelAprove")) {
				PlayerPrefs.SetInt ("thirdLevelAprove", 0);
			}

			if (PlayerPrefs.HasKey ("fourLevelAprove")) {
				PlayerPrefs.SetInt ("fourLevelAprove", 0);
			}
			cancelButtonClick ();
			AproveGoToAngar ();
		}

		cancelButtonClick ();
	}

	/// <summary>
	/// When openedCamp is 1, a confirmation panel is shown. When the key is missing or 0,
	/// okButtonClick runs at once with the "gameStart" target. Any other stored value takes neither
	/// branch.
	/// </summary>
	private void newGameButtonClick () {
		state = "lima";
		cancelButtonClick ();
		okButtonTarget = "gameStart";
		cancelButtonTarget = "gameStart";

		if (PlayerPrefs.HasKey("openedCamp") && PlayerPrefs.GetInt("openedCamp") == 1) {
			ColorBlock colors = newGameButton.GetComponent<Button>().colors;
			colors.normalColor = new Color32(0, 86, 255, 255);
			newGameButton.GetComponent<Button>().colors = colors;
			canShowBg = true;
			transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
			transform.GetChild(2).GetChild(2).gameObject.SetActive(true);
		} if (!PlayerPrefs.HasKey ("openedCamp") || PlayerPrefs.GetInt ("openedCamp") == 0) {
			okButtonClick ();
		}
	}


	private void changeLang () {
		SceneManager.LoadScene ("lic");
	}

	/// <summary>
	/// Sets canGoToAngar so Update fades the overlay in. Saving openedCamp as 1 enables the
	/// continue button and the new-game confirmation on later menu starts.
	/// </summary>
	private void AproveGoToAngar () {
		goAngarBg.SetActive (true);
		goAngarImage = goAngarBg.GetComponent<Image> ();
		canGoToAngar = true;
		progressBar = goAngarBg.transform.GetChild (0).GetComponent<RectTransform>();
		PlayerPrefs.SetInt ("openedCamp", 1);
		loadText = transform.GetChild (5).GetChild (1).GetComponent<Text>();
	}

	/// <summary>
	/// canActive ensures LoadSceneAsync starts only once. loadOnce sizes the bar once: full width
	/// when the screen is at least 800 pixels wide, placed one width to the left.
	/// </summary>
	private void processLoadingOperation() {
		if (!canActive) {
			canActive = true;
			loadGenLevel = SceneManager.LoadSceneAsync ("general");
		}

		if (!loadOnce) {
			if (Screen.width >= 800) {
				progressBar.sizeDelta = new Vector2 (Screen.width, 11.85f);
			}
			progressBar.position = new Vector3 (0 - Screen.width, progressBar.position.y, progressBar.position.z);
			loadOnce = true;
		}

		tempLoadProgress = loadGenLevel.progress;
		// Bar x is progress times width minus half the width: on a 1000-pixel screen, progress 0.5
		// gives x 0 and progress 0 gives -500.
		loadProgress = loadGenLevel.progress * Screen.width;

		progressBar.GetComponent<Image> ().color = Color.Lerp (Color.blue, Color.green, loadGenLevel.progress);

		Debug.Log (loadProgress);
		progressBar.position = new Vector3 (loadProgress - Screen.width * 0.5f, progressBar.position.y, progressBar.position.z);

		// Text changes in bands of 0.2 from 0.2 upward; below 0.2 it is left unchanged. Any
		// language setting other than "eng", including none, gets the Russian strings.
		if (tempLoadProgress >= 0.2f && tempLoadProgress < 0.4f) {
			if (PlayerPrefs.GetString ("currentLang") != "eng") {
				loadText.text = "Проверка оборудования...";
			} else {
				loadText.text = "Checking system...";
			}
		} if (tempLoadProgress >= 0.4f && tempLoadProgress < 0.6f) {
			if (PlayerPrefs.GetString ("currentLang") != "eng") {
				loadText.text = "Проверка пневмосистемы...";
			} else {
				loadText.text = "Checking compressor...";
			}
		} if (tempLoadProgress >= 0.6f && tempLoadProgress < 0.8f) {
			if (PlayerPrefs.GetString ("currentLang") != "eng") {
				loadText.text = "Проверка сигналов и систем опопвещения...";
			} else {
				loadText.text = "Checking engine and signals...";
			}
		} if (tempLoadProgress >= 0.8f) {
			if (PlayerPrefs.GetString ("currentLang") != "eng") {
				loadText.text = "Почти готово...";
			} else {
				loadText.text = "Done...";
			}
		}
	}

	private void exitButtonClick () {
		Application.Quit ();
	}

	/// <summary>
	/// cancelButtonClick runs before the about panel is shown, because it hides an already open
	/// about panel.
	/// </summary>
	private void aboutButtonClick () {
		mainAudio.PlayOneShot (mainAudio.clip);
		ColorBlock colors = aboutButton.GetComponent<Button> ().colors;
		colors.normalColor = new Color32 (0, 86, 255, 255);
		aboutButton.GetComponent<Button> ().colors = colors;
		cancelButtonClick ();
		aboutBg.SetActive (true);
	}

	private void exitFromAboutClick () {
		mainAudio.PlayOneShot (mainAudio.clip);
		aboutBg.SetActive (false);
		ColorBlock colors = aboutButton.GetComponent<Button> ().colors;
		colors.normalColor = new Color32 (3, 161, 255, 255);
		aboutButton.GetComponent<Button> ().colors = colors;
	}

	// Update is called once per frame
	void Update () {
		// Fades move alpha by 0.97 per second. The background rises until it passes 0.6 and is
		// clamped there, about 0.6 s from clear. It falls until 0.1 and then snaps to 0.
		if (canShowBg) {
			if (background.color.a <= 1f) {
				background.color = new Color (0, 0, 0, background.color.a + 0.97f * Time.deltaTime);
			} if (background.color.a >= 0.6f) {
				background.color = new Color (0, 0, 0, 0.6f);
				canShowBg = false;
			}
		} if (canHideBg) {
			background.color = new Color (0, 0, 0, background.color.a - 0.97f * Time.deltaTime);
			if (background.color.a <= 0.1f) {
				background.color = new Color (0, 0, 0, 0);
				canHideBg = false;
			}
		} if (canGoToAngar) {
			// The overlay climbs to 0.95, is snapped to fully opaque, and from that same frame
			// processLoadingOperation runs every frame.
			if (goAngarImage.color.a <= 0.95f) {
				goAngarImage.color = new Color (0, 0, 0, goAngarImage.color.a + 0.97f * Time.deltaTime);
			} if (goAngarImage.color.a >= 0.95f) {
				goAngarImage.color = new Color (0, 0, 0, 1f);
			} if (goAngarImage.color.a >= 1f) {
				processLoadingOperation ();
			}
		}
	}
}
