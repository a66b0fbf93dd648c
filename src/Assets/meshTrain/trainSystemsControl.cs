/*
 * Drives the train's on-screen control panel: cab and head light toggles, door open and close, a
 * seven-step traction controller, and a choice of cab, salon or station camera. Start caches the
 * tunnel materials' colors, wires each UI button to a private handler and looks up the two shared
 * audio sources, so it must run before any click arrives. On every click, each handler finds the
 * current train's parts again by mapping the train id to a scene object name. It then flips the
 * part's state and recolors the button's indicator text. Opening the doors locks the controller
 * buttons, and every controller step publishes its label to train_controller.controllerPosition.
 */
using UnityEngine;
using UnityEngine.UI;

public class trainSystemsControl : MonoBehaviour {

	/// <summary>
	/// Which view was last requested: "cabCam", "salonCam" or "stationCam". camerasControlFunction
	/// branches on these exact strings, so any other value switches no camera.
	/// </summary>
	public string cameraButtonClicked;
	/// <summary>
	/// Read only by restoreCabControls. When false, returning to the cab or salon view leaves the
	/// cab panels hidden.
	/// </summary>
	public bool clearToShow;
	/// <summary>
	/// Door state flipped by doorsControlFunction. It starts true, so the first click opens the
	/// doors.
	/// </summary>
	private bool doorsClosed = true;
	/// <summary>
	/// Controller labels indexed by controllerValInt: 0 to 2 are the T positions, 3 is "N", and 4
	/// to 6 are the X positions.
	/// </summary>
	private string[] controllerVal = new string[]{ "T3", "T2", "T1", "N", "X1", "X2", "X3" };
	/// <summary>
	/// Index into controllerVal, kept within 0..6 by disabling the up button at 6 and the down
	/// button at 0. It starts at 3, the "N" label.
	/// </summary>
	private int controllerValInt = 3;

	/// <summary>
	/// Each button Transform must hold its indicator Text as child index 1, which Start caches in
	/// the matching private field.
	/// </summary>
	public Transform doorsButton;
	private Text doorsButtonIndicator;
	public Transform cabLightButton;
	private Text cabLightButtonIndicator;
	public Transform headLightButton;
	private Text headLightButtonIndicator;
	public Transform trainCabCameraButton;
	private Text trainCabCameraButtonIndicator;
	public Transform trainSalonCameraButton;
	private Text trainSalonCameraButtonIndicator;
	public Transform stationCameraButton;
	private Text stationCameraButtonIndicator;

	public Button controllerUp;
	public Button controllerDown;
	public Button setupCam;

	public Text controllerText;
	public Text controllerHeading;
	public Text setupButtonText;

	public GameObject controller_bg;
	public GameObject headLightTextureObj;
	public GameObject sliderObj;
	public GameObject hornBtnObj;

	/// <summary>
	/// Its essent field is reset to 0 whenever the salon or station view is chosen.
	/// </summary>
	public camera_position cam_pos_script;
	/// <summary>
	/// Its canRendering and canSetMainColor flags are switched by the cab and salon camera clicks.
	/// </summary>
	public light_and_sound_station light_st_script;

	public AudioClip controllerChangeAudio;
	public AudioClip controller717Audio, anyChangeAudio, camerasChangeAudio, r143DoorsClosed, r143DoorsOpen;
	public AudioClip _717dooropen, _717doorsclose;
	/// <summary>
	/// Both sources are looked up by object name in Start. audioUnit plays every one-shot click and
	/// door sound; bpsn_source is played for the cab and salon views and stopped for the station
	/// view.
	/// </summary>
	private AudioSource audioUnit;
	private AudioSource bpsn_source;

	public RectTransform pressIndicator;

	public Light directLight;

	/// <summary>
	/// Resolved again for the current train on every camera switch, not assigned once.
	/// </summary>
	private GameObject trainCabCamera;
	private GameObject trainSalonCamera;
	public GameObject stationCamera;
	public GameObject compressorBg;
	public GameObject sysInformatorBg;

	/// <summary>
	/// Resolved again by the light handlers on each click from the current train's child objects.
	/// </summary>
	private Light cabLight;
	private Light headLight;

	private Animator LeftDoorsAnimator;
	private Animator RightDoorsAnimator;

	/// <summary>
	/// Copied once from Control_angar.currentTrain in Start. The light, door and camera handlers
	/// compare against this copy, so a later change to the static value does not reach them.
	/// </summary>
	private string currentTrain;
	public Image setupButtonImage;

	public train_controller tr_ctrl;

	public Button camSetup;
	public Texture wallTexture;
	public Texture lightMap;
	private Color Perm;

	/// <summary>
	/// Renderer.materials gives this renderer its own material instances. The colors read here are
	/// the ones headLightFunction writes back when it re-enables simple-graphics lighting.
	/// </summary>
	void Start () {
		tunnelStrColors [0] = tunnelStr.transform.GetComponent<Renderer> ().materials [0].color;
		tunnelStrColors [1] = tunnelStr.transform.GetComponent<Renderer> ().materials [1].color;
		tunnelStrColors [2] = tunnelStr.transform.GetComponent<Renderer> ().materials [2].color;
		tunnelStrColors [3] = tunnelStr.transform.GetComponent<Renderer> ().materials [3].color;
		tunnelStrColors [4] = tunnelStr.transform.GetComponent<Renderer> ().materials [4].color;
		tunnelStrColors [5] = tunnelStr.transform.GetComponent<Renderer> ().materials [5].color;

		// tunnelTurnColors slots 0 to 5 hold materials 0, 1, 2, 4, 8 and 9. headLightFunction uses
		// the same mapping, so a change to one list must be made to both.
		tunnelTurnColors [0] = tunnelTurn.transform.GetComponent<Renderer> ().materials [0].color;
		tunnelTurnColors [1] = tunnelTurn.transform.GetComponent<Renderer> ().materials [1].color;
		tunnelTurnColors [2] = tunnelTurn.transform.GetComponent<Renderer> ().materials [2].color;
		tunnelTurnColors [3] = tunnelTurn.transform.GetComponent<Renderer> ().materials [4].color;
		tunnelTurnColors [4] = tunnelTurn.transform.GetComponent<Renderer> ().materials [8].color;
		tunnelTurnColors [5] = tunnelTurn.transform.GetComponent<Renderer> ().materials [9].color;
		// Marks the cab view as selected without calling camerasControlFunction, so no camera is
		// switched and no sound plays here.
		cameraButtonClicked = "cabCam";

		currentTrain = Control_angar.currentTrain;

		// Transform.GetChild throws if a button has fewer than two children.
		doorsButtonIndicator = doorsButton.GetChild (1).GetComponent<Text> ();
		cabLightButtonIndicator = cabLightButton.GetChild (1).GetComponent<Text> ();
		headLightButtonIndicator = headLightButton.GetChild (1).GetComponent<Text> ();
		trainCabCameraButtonIndicator = trainCabCameraButton.GetChild (1).GetComponent<Text> ();
		trainSalonCameraButtonIndicator = trainSalonCameraButton.GetChild (1).GetComponent<Text> ();
		stationCameraButtonIndicator = stationCameraButton.GetChild (1).GetComponent<Text> ();

		// Handlers are attached in code, so the buttons need no listeners set in the Inspector.
		cabLightButton.GetComponent<Button> ().onClick.AddListener (cabLightFunction);
		headLightButton.GetComponent<Button> ().onClick.AddListener (headLightFunction);
		doorsButton.GetComponent<Button> ().onClick.AddListener (doorsControlFunction);
		trainCabCameraButton.GetComponent<Button> ().onClick.AddListener (cabCamButtonClick);
		trainSalonCameraButton.GetComponent<Button> ().onClick.AddListener (salonCamButtonClick);
		stationCameraButton.GetComponent<Button> ().onClick.AddListener (stationCameraButtonClick);

		controllerUp.onClick.AddListener (controllerUpClick);
		controllerDown.onClick.AddListener (controllerDownClick);

		// GameObject.Find only returns active objects, so "line_bg" and "script_container" must be
		// active when Start runs.
		audioUnit = GameObject.Find ("line_bg").GetComponent<AudioSource>();
		bpsn_source = GameObject.Find ("script_container").GetComponent<AudioSource>();
	}

	/// <summary>
	/// Toggles the current train's "cab_light". The train id picks the scene root: "81-717" and
	/// "R143" map to "81-717" and "r143", while the others map to three-digit names, for example
	/// "81-760" to "762".
	/// </summary>
	private void cabLightFunction(){
		if (currentTrain == "81-717")
			cabLight = GameObject.Find ("81-717").transform.Find ("cab_light").GetComponent<Light> ();
		
		if (currentTrain == "R143")
			cabLight = GameObject.Find ("r143").transform.Find ("cab_light").GetComponent<Light> ();

		if (currentTrain == "81-760")
			cabLight = GameObject.Find ("762").transform.Find ("cab_light").GetComponent<Light> ();

		if (currentTrain == "81-720")
			cabLight = GameObject.Find ("722").transform.Find ("cab_light").GetComponent<Light> ();

		if (currentTrain == "81-707")
			cabLight = GameObject.Find ("710").transform.Find ("cab_light").GetComponent<Light> ();

		if (currentTrain == "81-717.6")
			cabLight = GameObject.Find ("718").transform.Find ("cab_light").GetComponent<Light> ();
		
		audioUnit.PlayOneShot (anyChangeAudio);
		// The indicator turns green (0,255,33) when lit and grey (139,139,139) when off, the same
		// pair the head light uses.
		if (cabLight.enabled == false) { cabLight.enabled = true; cabLightButtonIndicator.color = new Color32 (0, 255, 33, 255); } 
		else { cabLight.enabled = false; cabLightButtonIndicator.color = new Color32 (139, 139, 139, 255); }
	}

	/// <summary>
	/// Toggles the head light and its "Plane (5)" texture object together, overwriting the public
	/// headLightTextureObj field on each call.
	/// </summary>
	private void headLightFunction(){
		if (currentTrain == "81-717") {
			headLight = GameObject.Find ("81-717").transform.Find ("head_light").GetComponent<Light> ();
			headLightTextureObj = GameObject.Find ("81-717").transform.Find ("Plane (5)").gameObject;
		}

		if (currentTrain == "R143") {
			headLight = GameObject.Find ("r143").transform.Find ("head_light").GetComponent<Light> ();
			headLightTextureObj = GameObject.Find ("r143").transform.Find ("Plane (5)").gameObject;
		}

		if (currentTrain == "81-760") {
			headLight = GameObject.Find ("762").transform.Find ("head_light").GetComponent<Light> ();
			headLightTextureObj = GameObject.Find ("762").transform.Find ("Plane (5)").gameObject;
		}

		if (currentTrain == "81-720") {
			headLight = GameObject.Find ("722").transform.Find ("head_light").GetComponent<Light> ();
			headLightTextureObj = GameObject.Find ("722").transform.Find ("Plane (5)").gameObject;
		}

		if (currentTrain == "81-707") {
			headLight = GameObject.Find ("710").transform.Find ("head_light").GetComponent<Light> ();
			headLightTextureObj = GameObject.Find ("710").transform.Find ("Plane (5)").gameObject;
		}

		if (currentTrain == "81-717.6") {
			headLight = GameObject.Find ("718").transform.Find ("head_light").GetComponent<Light> ();
			headLightTextureObj = GameObject.Find ("718").transform.Find ("Plane (5)").gameObject;
		}


		audioUnit.PlayOneShot (anyChangeAudio);
		// Tunnel materials are touched only when PlayerPrefs "simpleGraphics" is set to 1. Turning
		// the light off strips their _LightMap but leaves their shader as it is.
		if (headLight.enabled == true) {
			headLight.enabled = false;
			headLightTextureObj.SetActive (false);
			headLightButtonIndicator.color = new Color32 (139, 139, 139, 255);
			if (PlayerPrefs.HasKey ("simpleGraphics") && PlayerPrefs.GetInt ("simpleGraphics") == 1) {
				tunnelStr.transform.GetComponent<Renderer> ().materials [0].SetTexture ("_LightMap", null);
				tunnelStr.transform.GetComponent<Renderer> ().materials [1].SetTexture ("_LightMap", null);
				tunnelStr.transform.GetComponent<Renderer> ().materials [2].SetTexture ("_LightMap", null);
				tunnelStr.transform.GetComponent<Renderer> ().materials [3].SetTexture ("_LightMap", null);
				tunnelStr.transform.GetComponent<Renderer> ().materials [4].SetTexture ("_LightMap", null);
				tunnelStr.transform.GetComponent<Renderer> ().materials [5].SetTexture ("_LightMap", null);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [0].SetTexture ("_LightMap", null);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [1].SetTexture ("_LightMap", null);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [2].SetTexture ("_LightMap", null);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [4].SetTexture ("_LightMap", null);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [8].SetTexture ("_LightMap", null);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [9].SetTexture ("_LightMap", null);
			}
		} else {
			headLight.enabled = true;
			headLightTextureObj.SetActive (true);
			headLightButtonIndicator.color = new Color32 (0, 255, 33, 255);
			// Turning the light on under simple graphics dims it to 0.4 and switches the twelve
			// tunnel materials to the legacy lightmapped diffuse shader. All twelve get lightMap,
			// but only tunnelStr material 0 and tunnelTurn material 4 also get wallTexture as
			// _MainTex.
			if (PlayerPrefs.HasKey ("simpleGraphics") && PlayerPrefs.GetInt ("simpleGraphics") == 1) {
				headLight.intensity = 0.4f;
				tunnelStr.transform.GetComponent<Renderer> ().materials [0].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelStr.transform.GetComponent<Renderer> ().materials [1].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelStr.transform.GetComponent<Renderer> ().materials [2].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelStr.transform.GetComponent<Renderer> ().materials [3].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelStr.transform.GetComponent<Renderer> ().materials [4].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelStr.transform.GetComponent<Renderer> ().materials [5].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelStr.transform.GetComponent<Renderer> ().materials [0].SetTexture ("_LightMap", lightMap);
				tunnelStr.transform.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", wallTexture);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [0].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelTurn.transform.GetComponent<Renderer> ().materials [1].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelTurn.transform.GetComponent<Renderer> ().materials [2].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelTurn.transform.GetComponent<Renderer> ().materials [4].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelTurn.transform.GetComponent<Renderer> ().materials [8].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelTurn.transform.GetComponent<Renderer> ().materials [9].shader = Shader.Find("Legacy Shaders/Lightmapped/Diffuse");
				tunnelTurn.transform.GetComponent<Renderer> ().materials [4].SetTexture ("_LightMap", lightMap);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [4].SetTexture ("_MainTex", wallTexture);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [0].SetTexture ("_LightMap", lightMap);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [1].SetTexture ("_LightMap", lightMap);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [2].SetTexture ("_LightMap", lightMap);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [8].SetTexture ("_LightMap", lightMap);
				tunnelTurn.transform.GetComponent<Renderer> ().materials [9].SetTexture ("_LightMap", lightMap);
				tunnelStr.transform.GetComponent<Renderer> ().materials [3].SetTexture ("_LightMap", lightMap);
				tunnelStr.transform.GetComponent<Renderer> ().materials [1].SetTexture ("_LightMap", lightMap);
				tunnelStr.transform.GetComponent<Renderer> ().materials [2].SetTexture ("_LightMap", lightMap);
				tunnelStr.transform.GetComponent<Renderer> ().materials [4].SetTexture ("_LightMap", lightMap);
				tunnelStr.transform.GetComponent<Renderer> ().materials [5].SetTexture ("_LightMap", lightMap);
				// Restores the colors cached in Start, using the same mapping of tunnelTurn
				// materials 0, 1, 2, 4, 8 and 9 to slots 0 to 5.
				tunnelStr.transform.GetComponent<Renderer> ().materials [0].color = tunnelStrColors[0];
				tunnelStr.transform.GetComponent<Renderer> ().materials [1].color = tunnelStrColors[1];
				tunnelStr.transform.GetComponent<Renderer> ().materials [2].color = tunnelStrColors[2];
				tunnelStr.transform.GetComponent<Renderer> ().materials [3].color = tunnelStrColors[3];
				tunnelStr.transform.GetComponent<Renderer> ().materials [4].color = tunnelStrColors[4];
				tunnelStr.transform.GetComponent<Renderer> ().materials [5].color = tunnelStrColors[5];
				tunnelTurn.transform.GetComponent<Renderer> ().materials [0].color = tunnelTurnColors[0];
				tunnelTurn.transform.GetComponent<Renderer> ().materials [1].color = tunnelTurnColors[1];
				tunnelTurn.transform.GetComponent<Renderer> ().materials [2].color = tunnelTurnColors[2];
				tunnelTurn.transform.GetComponent<Renderer> ().materials [4].color = tunnelTurnColors[3];
				tunnelTurn.transform.GetComponent<Renderer> ().materials [8].color = tunnelTurnColors[4];
				tunnelTurn.transform.GetComponent<Renderer> ().materials [9].color = tunnelTurnColors[5];
			}
		}
	}

	/// <summary>
	/// Each train has two animated door objects under different child names. Both are played with
	/// the same state name, so each animator needs "drs_opn" and "drs_cls" states.
	/// </summary>
	private void doorsControlFunction(){
		if (currentTrain == "81-717") {
			LeftDoorsAnimator = GameObject.Find ("81-717").transform.Find ("door03").GetComponent<Animator> ();
			RightDoorsAnimator = GameObject.Find ("81-717").transform.Find ("door08").GetComponent<Animator> ();
		}

		if (currentTrain == "R143") {
			LeftDoorsAnimator = GameObject.Find ("r143").transform.Find ("left_doors").GetComponent<Animator> ();
			RightDoorsAnimator = GameObject.Find ("r143").transform.Find ("right_doors").GetComponent<Animator> ();
		}

		if (currentTrain == "81-760") {
			LeftDoorsAnimator = GameObject.Find ("762").transform.Find ("Box01").GetComponent<Animator> ();
			RightDoorsAnimator = GameObject.Find ("762").transform.Find ("Box02").GetComponent<Animator> ();
		}

		if (currentTrain == "81-720") {
			LeftDoorsAnimator = GameObject.Find ("722").transform.Find ("Plane05").GetComponent<Animator> ();
			RightDoorsAnimator = GameObject.Find ("722").transform.Find ("Plane11").GetComponent<Animator> ();
		}

		if (currentTrain == "81-707") {
			LeftDoorsAnimator = GameObject.Find ("710").transform.Find ("doors1").GetComponent<Animator> ();
			RightDoorsAnimator = GameObject.Find ("710").transform.Find ("doors2").GetComponent<Animator> ();
		}

		if (currentTrain == "81-717.6") {
			LeftDoorsAnimator = GameObject.Find ("718").transform.Find ("door2").GetComponent<Animator> ();
			RightDoorsAnimator = GameObject.Find ("718").transform.Find ("door1").GetComponent<Animator> ();
		}
	
		// The generic click plays before the train-specific door sound, so the two overlap. R143
		// and 81-760 share the R143 door clips; the other trains share the 717 clips.
		audioUnit.PlayOneShot (anyChangeAudio);
		if (doorsClosed == true) {
			if (currentTrain == "R143")
				audioUnit.PlayOneShot (r143DoorsOpen);
			if (currentTrain == "81-717")
				audioUnit.PlayOneShot (_717dooropen);
			if (currentTrain == "81-720")
				audioUnit.PlayOneShot (_717dooropen);
			if (currentTrain == "81-760")
				audioUnit.PlayOneShot (r143DoorsOpen);
			if (currentTrain == "81-707")
				audioUnit.PlayOneShot (_717dooropen);
			if (currentTrain == "81-717.6")
				audioUnit.PlayOneShot (_717dooropen);

			LeftDoorsAnimator.Play ("drs_opn");
			RightDoorsAnimator.Play ("drs_opn");
			doorsButtonIndicator.color = new Color32 (0, 255, 33, 255);
			// Opening disables the doors button and both controller buttons, and turns the heading
			// into a red lock message.
			doorsButton.GetComponent<Button> ().interactable = false;
			controllerDown.interactable = false;
			controllerUp.interactable = false;
			// PlayerPrefs.GetString returns an empty string for a missing key, so any currentLang
			// other than "eng", including an unset one, gets the Russian text.
			if (PlayerPrefs.GetString ("currentLang") != "eng")
				controllerHeading.text = "Блокировка вкл.";
			else
				controllerHeading.text = "Blocked";
			controllerHeading.color = Color.red;
			doorsClosed = false;
		}

		else { 
			if (currentTrain == "R143")
				audioUnit.PlayOneShot (r143DoorsClosed);
			if (currentTrain == "81-717")
				audioUnit.PlayOneShot (_717doorsclose);
			if (currentTrain == "81-720")
				audioUnit.PlayOneShot (_717doorsclose);
			if (currentTrain == "81-760")
				audioUnit.PlayOneShot (r143DoorsClosed);
			if (currentTrain == "81-707")
				audioUnit.PlayOneShot (_717doorsclose);
			if (currentTrain == "81-717.6")
				audioUnit.PlayOneShot (_717doorsclose);
			
			LeftDoorsAnimator.Play ("drs_cls");
			RightDoorsAnimator.Play ("drs_cls");
			doorsButtonIndicator.color = new Color32 (255, 0, 0, 255);
			// Closing re-enables the controller buttons within the bounds the click handlers keep.
			// At index 0 only up works, at 6 only down, and at the default 3 both work.
			controllerDown.interactable = controllerValInt != 0;
			controllerUp.interactable = controllerValInt != 6;
			if (PlayerPrefs.GetString ("currentLang") != "eng")
				controllerHeading.text = "Контроллер";
			else
				controllerHeading.text = "Controller";
			controllerHeading.color = Color.white;
			doorsClosed = true;
		}
	}

	/// <summary>
	/// The cab view lets light_st_script render and set its main color again. The salon view turns
	/// both flags off and forces white ambient light at intensity 1. The station view leaves them
	/// unchanged.
	/// </summary>
	private void cabCamButtonClick(){
		light_st_script.canRendering = true;
		light_st_script.canSetMainColor = true;
		cameraButtonClicked = "cabCam";
		camerasControlFunction ();
	}
	private void salonCamButtonClick(){
		light_st_script.canRendering = false;
		light_st_script.canSetMainColor = false;
		RenderSettings.ambientLight = Color.white;
		RenderSettings.ambientIntensity = 1f;
		cameraButtonClicked = "salonCam";
		camerasControlFunction ();
	}
	private void stationCameraButtonClick(){
		cameraButtonClicked = "stationCam";
		camerasControlFunction ();
	}

	/// <summary>
	/// Plays the switch sound, resolves the current train's cab and salon cameras, then activates
	/// exactly one of the three views and marks its indicator blue (0,149,255) and the others grey.
	/// </summary>
	private void camerasControlFunction(){
		
		audioUnit.PlayOneShot (camerasChangeAudio);

		if (currentTrain == "81-717") {
			trainCabCamera = GameObject.Find ("81-717").transform.Find ("cab_cam_717").gameObject;
			trainSalonCamera = GameObject.Find ("81-717").transform.Find ("indoor_cam_717").gameObject;
		}
		if (currentTrain == "R143") {
			trainCabCamera = GameObject.Find ("r143").transform.Find ("cab_cam_r143").gameObject;
			trainSalonCamera = GameObject.Find ("r143").transform.Find ("indoor_cam_r143").gameObject;
		}
		if (currentTrain == "81-760") {
			trainCabCamera = GameObject.Find ("762").transform.Find ("cab_cam_762").gameObject;
			trainSalonCamera = GameObject.Find ("762").transform.Find ("salon_cam_762").gameObject;
		}
		if (currentTrain == "81-720") {
			trainCabCamera = GameObject.Find ("722").transform.Find ("cab_cam_722").gameObject;
			trainSalonCamera = GameObject.Find ("722").transform.Find ("salon_cam_722").gameObject;
		}
		if (currentTrain == "81-707") {
			trainCabCamera = GameObject.Find ("710").transform.Find ("cab_cam_ez").gameObject;
			trainSalonCamera = GameObject.Find ("710").transform.Find ("indoor_cam_ez").gameObject;
		}
		if (currentTrain == "81-717.6") {
			trainCabCamera = GameObject.Find ("718").transform.Find ("cab_cam_8p6").gameObject;
			trainSalonCamera = GameObject.Find ("718").transform.Find ("indoor_cam_8p6").gameObject;
		}



		// Only the cab view enables the camera setup button and tr_ctrl.canSearchCam.
		if (cameraButtonClicked == "cabCam"){
			camSetup.interactable = true;
			tr_ctrl.canSearchCam = true; 
			trainSalonCamera.SetActive (false);
			trainCabCamera.SetActive (true);
			stationCamera.SetActive (false);
			trainCabCameraButtonIndicator.color = new Color32 (0, 149, 255, 255);
			trainSalonCameraButtonIndicator.color = new Color32 (139, 139, 139, 255);
			stationCameraButtonIndicator.color = new Color32 (139, 139, 139, 255);
			restoreCabControls ();
		}
		if (cameraButtonClicked == "salonCam"){
			camSetup.interactable = false;
			tr_ctrl.canSearchCam = false;
			trainSalonCamera.SetActive (true);
			trainCabCamera.SetActive (false);
			stationCamera.SetActive (false);
			trainCabCameraButtonIndicator.color = new Color32 (139, 139, 139, 255);
			trainSalonCameraButtonIndicator.color = new Color32 (0, 149, 255, 255);
			stationCameraButtonIndicator.color = new Color32 (139, 139, 139, 255);
			// Leaving the cab view hides the slider, shows the setup button's image instead of its
			// text, and resets cam_pos_script.essent to 0.
			sliderObj.SetActive (false);
			setupButtonText.enabled = false;
			setupButtonImage.enabled = true;
			cam_pos_script.essent = 0;
			restoreCabControls ();
		} 
		// The station view also stops bpsn_source and hides every cab panel. restoreCabControls
		// brings them back when the cab or salon view is chosen again.
		if (cameraButtonClicked == "stationCam"){
			camSetup.interactable = false;
			tr_ctrl.canSearchCam = false;
			trainSalonCamera.SetActive (false);
			trainCabCamera.SetActive (false);
			stationCamera.SetActive (true);
			trainCabCameraButtonIndicator.color = new Color32 (139, 139, 139, 255);
			trainSalonCameraButtonIndicator.color = new Color32 (139, 139, 139, 255);
			stationCameraButtonIndicator.color = new Color32 (0, 149, 255, 255);


			bpsn_source.Stop ();
			controller_bg.SetActive (false);
			cabLightButton.gameObject.SetActive (false);
			headLightButton.gameObject.SetActive (false);
			doorsButton.gameObject.SetActive (false);
			compressorBg.SetActive (false);
			sysInformatorBg.SetActive (false);
			sliderObj.SetActive (false);
			setupButtonText.enabled = false;
			setupButtonImage.enabled = true;
			cam_pos_script.essent = 0;
			hornBtnObj.SetActive (false);
		}

	}

	/// <summary>
	/// Restarts bpsn_source on every call, but shows the cab panels only while clearToShow is true.
	/// </summary>
	private void restoreCabControls(){
		bpsn_source.Play();
		if (clearToShow == true) {
			controller_bg.SetActive (true);
			cabLightButton.gameObject.SetActive (true);
			headLightButton.gameObject.SetActive (true);
			doorsButton.gameObject.SetActive (true);
			compressorBg.SetActive (true);
			sysInformatorBg.SetActive (true);
			hornBtnObj.SetActive (true);
		}
	}

	/// <summary>
	/// For example, from N (3), three clicks reach index 6, "X3", and disable up. Any up click
	/// re-enables down.
	/// </summary>
	private void controllerUpClick(){
		controllerValInt += 1;
		if (controllerValInt == 6)
			controllerUp.interactable = false;
		
		controllerDown.interactable = true;

		controllerState ();
	}

	private void controllerDownClick(){
		// pressIndicator narrows by 4.5 only when a down click lands on index 2, moving from N to
		// T1.
		controllerValInt -= 1;
		if (controllerValInt == 2) 
			pressIndicator.sizeDelta = new Vector2 (pressIndicator.sizeDelta.x-4.5f, pressIndicator.sizeDelta.y);
		if (controllerValInt == 0)
			controllerDown.interactable = false;
		
		controllerUp.interactable = true;

		controllerState ();
	}

	/// <summary>
	/// Plays the 81-717 controller sound for that train and the generic one otherwise. It reads
	/// Control_angar.currentTrain directly rather than the copy cached in Start.
	/// </summary>
	private void controllerState(){
		if (Control_angar.currentTrain != "81-717")
			audioUnit.PlayOneShot (controllerChangeAudio);
		else
			audioUnit.PlayOneShot (controller717Audio);
		
		controllerText.text = controllerVal [controllerValInt];
		// The shared static receives the label string itself, for example "X2" at index 5, not the
		// index.
		train_controller.controllerPosition = controllerVal [controllerValInt];

		// Label color: orange at N, green for the X positions, red for the T positions.
		if (controllerValInt == 3)
			controllerText.color = new Color32 (255, 142, 21, 255);
		
		if (controllerValInt > 3)
			controllerText.color = new Color32 (0, 255, 33, 255);
		
		if (controllerValInt < 3)
			controllerText.color = new Color32 (255, 0, 0, 255);
		
	}

	/// <summary>
	/// Original material colors captured in Start, six slots per tunnel mesh.
	/// </summary>
	private Color[] tunnelStrColors = new Color[6];
	private Color[] tunnelTurnColors = new Color[6];
	/// <summary>
	/// Tunnel meshes whose materials headLightFunction rewrites. tunnelStr needs at least 6
	/// materials and tunnelTurn at least 10, or the index reads in Start fail.
	/// </summary>
	public GameObject tunnelStr;
	public GameObject tunnelTurn;
}
