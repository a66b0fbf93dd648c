/*
 * Runs the train-selection view: it switches per-model cab and saloon cameras, shows a route panel
 * with five levels, and starts the transition onto a line. Start caches UI pieces by fixed child
 * indices, attaches every button listener, applies saved quality and reflection settings, and
 * unlocks levels 2–4 from PlayerPrefs. The click handlers mostly toggle children and set flags,
 * and Update turns those flags into fades that run over several frames. The last fade calls
 * goToLine while the screen is black; goToLine moves the chosen train's two cars out of the object
 * named "depo" onto start anchors and switches on the driving systems. The static currentTrain
 * string decides which camera pair and which depo children every handler uses.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Utility;

public class Control_angar : MonoBehaviour
{
    /// <summary>
    /// Scratch rotation for goToLine; each of its branches overwrites this before applying it to a
    /// car, so the initial 90° yaw is never what gets applied.
    /// </summary>
    private Quaternion rotation = Quaternion.Euler (0f, 90f, 0f);
    /// <summary>
    /// Wired in Start: cab_cam and salon_cam enter the two camera views, cabToAngar and
    /// salonToAngar return from them, selector_btn opens the route panel, and both exit buttons
    /// open exit_menu.
    /// </summary>
    public Button selector_btn, salon_cam, cab_cam, cabToAngar, salonToAngar, exit, exitLine;
    public Animator anim;
    public GameObject nxtBtn;
    public GameObject prevBtn;
    public GameObject salonCam717;
    public GameObject cabCam717;
    public GameObject salonCam143;
    public GameObject cabCam143;
    public GameObject angar;
    public GameObject goToLineBgObj;
    public GameObject mainCamera;
    public GameObject camSetup;




    public Text spd_val;
    public Text trainName;
    public Text camCabBtnText;
    public Text camIndorBtnText;

    /// <summary>
    /// Static, so the value is shared across instances; every camera handler and goToLine compares
    /// it with exact strings, and a value matching none of them activates no camera or train.
    /// </summary>
    public static string currentTrain = "81-717"; // the train that is currendly selected

    public Sprite fourStars;
    public Sprite fourStarsMore;

    public Sprite cabSprite717;
    public Sprite indoorSprite717;

    public Sprite cabSprite143;
    public Sprite indoorSprite143;

    public Image raitingImg;

    public AudioClip clickBtnSound;

    public SimpleMouseRotator RotationScript;

    /// <summary>
    /// Holds 1–5 once a level button is clicked and stays 0 until then.
    /// </summary>
    public int lineIndex = 0;    

    private Vector3 firstCameraPos = new Vector3(1.48f, -1.18f, 2.35f);
    private Vector3 secondCameraPos = new Vector3(4.91f, -0.88f, -3.56f);
    private Quaternion firstCameraRot = Quaternion.Euler(0f, -53.014f, 0f);
    private Quaternion secondCameraRot = Quaternion.Euler(0f, -119.17f, 0f);

    /// <summary>
    /// The AudioSource on this object, the same one Update reaches through
    /// GetComponent&lt;AudioSource&gt;(), so the volume fades there also change how loud the click
    /// sounds are.
    /// </summary>
    private AudioSource clickSoundSource;

    /// <summary>
    /// Text components on the first two children of each arrow button, looked up once in Start.
    /// </summary>
    private Text nxtButtonGeneral;
    private Text prevButtonGeneral;

    private Text nxtButtonSub;
    private Text prevButtonSub;

    /// <summary>
    /// Backdrop image of the route panel (child 7), cached by the fade-in branch of Update and
    /// reused by the fade-out branch.
    /// </summary>
    private Image panel;

    /// <summary>
    /// Flags set by click handlers and consumed in Update, which animates over frames and clears
    /// each flag when its fade ends.
    /// </summary>
    private bool canChangePanelColor;
    private bool canHidePanelRoute;

    private bool canStartShowLineBg;

    private bool goCameraLeft;
    private bool goCameraRight;

    /// <summary>
    /// Full-screen overlay that fades to black before goToLine and back to clear after it.
    /// </summary>
    private Image goToLineBg;

    public trainSystemsControl trainControlScript;

    public GameObject scroll_viewPort;

    public GameObject exit_menu;

    public GameObject informatorBtn;






    /// <summary>
    /// Must run before any click, since it caches the arrow texts, the AudioSource, the go button
    /// and the lock images and attaches every listener that the handlers below rely on.
    /// </summary>
    private void Start()
    {

        // Keeps the device screen from dimming or sleeping while this scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // When the "general" scene is loaded and "menu" is still loaded alongside it, "menu" is
        // unloaded; if "general" is not loaded nothing is unloaded.
        if (SceneManager.GetSceneByName("general").isLoaded)
        {
            if (SceneManager.GetSceneByName("menu").isLoaded)
            {
                SceneManager.UnloadScene("menu");
            }
        }

        // Each arrow button needs at least two children carrying Text components; GetChild throws
        // if an index is out of range.
        nxtButtonGeneral = nxtBtn.transform.GetChild(0).GetComponent<Text>();
        nxtButtonSub = nxtBtn.transform.GetChild(1).GetComponent<Text>();

        prevButtonGeneral = prevBtn.transform.GetChild(0).GetComponent<Text>();
        prevButtonSub = prevBtn.transform.GetChild(1).GetComponent<Text>(); 

        clickSoundSource = transform.GetComponent<AudioSource>();

        cab_cam.onClick.AddListener(cabCam);
        cabToAngar.onClick.AddListener(cabCamToAngar);

        salon_cam.onClick.AddListener(indoorCam);
        salonToAngar.onClick.AddListener(indoorCamToAngar);

        selector_btn.onClick.AddListener(selectorClick);

        // Child 7 is the route panel: 7/0/0/0 holds the level buttons at indices 1–5, and 7/1
        // holds the back button (index 0) and the go button (index 1). These paths must match the
        // scene hierarchy; reordering children rewires buttons or throws.
        transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetComponent<Button>().onClick.AddListener(firstLevelClick);
        transform.GetChild(7).GetChild(1).GetChild(0).GetComponent<Button>().onClick.AddListener(backToTrainSelect);

        transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Button>().onClick.AddListener(secondLevelClick);

        transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetComponent<Button>().onClick.AddListener(thirdLevelClick);

        transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().onClick.AddListener(fourLevelClick);

        transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetComponent<Button>().onClick.AddListener(fiveLevelClick);

        // GetInt returns 0 for a key that was never saved, so without a stored "qual" the game
        // starts at quality level 0; the true argument applies expensive changes such as
        // anti-aliasing at once.
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("qual"), true);

        // Only the exact value 1 turns reflection probes on and shows metalicPlane; a missing key
        // or any other value turns both off.
        if (PlayerPrefs.GetInt("reflections") == 1)
        {
            QualitySettings.realtimeReflectionProbes = true;
            metalicPlane.SetActive(true);
        }
        else
        {
            QualitySettings.realtimeReflectionProbes = false;
            metalicPlane.SetActive(false);
        }

        // The go button only raises a flag; goToLine itself runs later from Update once the screen
        // is black.
        goRoadButton = transform.GetChild(7).GetChild(1).GetChild(1).GetComponent<Button>();
        goRoadButton.onClick.AddListener(showLineBgInit);

        goToLineBg = goToLineBgObj.transform.GetComponent<Image>();

        exit.onClick.AddListener(exitClick);
        exitLine.onClick.AddListener(exitClick);

        // Each lock is the image at child 3 of its level button; hiding it and making the button
        // interactable together unlock that level.
        secondLock = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(3).GetComponent<Image>();
        thirdLock = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(3).GetComponent<Image>();
        fourLock = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(3).GetComponent<Image>();



        // Only levels 2–4 are checked here; a missing key or any value other than 1 leaves the
        // level locked. Levels 1 and 5 keep whatever interactable state the scene gives them.
        if(PlayerPrefs.HasKey("secondLevelAprove") && PlayerPrefs.GetInt("secondLevelAprove") == 1) // means second level was aproved
        {
            secondLock.enabled = false;
            transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Button>().interactable = true;
        }

        if (PlayerPrefs.HasKey("thirdLevelAprove") && PlayerPrefs.GetInt("thirdLevelAprove") == 1) // means third level was aproved
        {
            thirdLock.enabled = false;
            transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetComponent<Button>().interactable = true;
        }

        if (PlayerPrefs.HasKey("fourLevelAprove") && PlayerPrefs.GetInt("fourLevelAprove") == 1) // means fourth level was aproved
        {
            fourLock.enabled = false;
            transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetComponent<Button>().interactable = true;
        }
    }

    /// <summary>
    /// Undoes selectorClick: restores the rating image, arrows, children 3 and 4 and the scroll
    /// view, and hides 8/3. The backdrop fade-out and the hiding of 7/0 and 7/1 are left to Update
    /// through canHidePanelRoute.
    /// </summary>
    private void backToTrainSelect()
    {
        clickSoundSource.PlayOneShot(clickBtnSound);

        canHidePanelRoute = true;
        raitingImg.enabled = true;
        // Arrows come back only where more trains remain: index 0 keeps prev hidden and index 5
        // keeps next hidden. The same two checks repeat in both camera-return handlers.
        if(trains_select.current_index != 0){
            prevBtn.SetActive(true);
        }
        if (trains_select.current_index != 5) {
            nxtBtn.SetActive(true);
        }
        transform.GetChild(3).gameObject.SetActive(true);
        transform.GetChild(4).gameObject.SetActive(true);
        transform.GetChild(8).GetChild(3).gameObject.SetActive(false);

        scroll_viewPort.SetActive(true);
    }

    /// <summary>
    /// Clears the highlight on all five level buttons by zeroing only alpha and keeping RGB, so the
    /// same colour returns when a handler sets alpha back to 1.
    /// </summary>
    private void deselectAllLines()
    {
        Image level1 = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>();
        Image level2 = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>();
        Image level3 = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetComponent<Image>();
        Image level4 = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetComponent<Image>();
        Image level5 = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>();

        level1.color = new Color (level1.color.r, level1.color.g, level1.color.b, 0f);
        level2.color = new Color (level2.color.r, level2.color.g, level2.color.b, 0f);
        level3.color = new Color (level3.color.r, level3.color.g, level3.color.b, 0f);
        level4.color = new Color (level4.color.r, level4.color.g, level4.color.b, 0f);
        level5.color = new Color (level5.color.r, level5.color.g, level5.color.b, 0f);
    }

    /// <summary>
    /// The five level handlers differ only in their index. Each records lineIndex, clears every
    /// highlight, then raises its own button's alpha to 1, so at most one level is highlighted.
    /// Enabling the go button (7/1/1) here means departure can start only after a level has been
    /// chosen.
    /// </summary>
    private void firstLevelClick()
    {
        lineIndex = 1;

        deselectAllLines();

        clickSoundSource.PlayOneShot(clickBtnSound);

        Image level1 = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>();
        level1.color = new Color (level1.color.r, level1.color.g, level1.color.b, 1f);

        transform.GetChild(7).GetChild(1).GetChild(1).GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Same steps as firstLevelClick, for lineIndex 2 and level button child 2.
    /// </summary>
    private void secondLevelClick()
    {
        lineIndex = 2;

        deselectAllLines();

        clickSoundSource.PlayOneShot(clickBtnSound);

        Image level2 = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>();
        level2.color = new Color (level2.color.r, level2.color.g, level2.color.b, 1f);

        transform.GetChild(7).GetChild(1).GetChild(1).GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Same steps as firstLevelClick, for lineIndex 3 and level button child 3.
    /// </summary>
    private void thirdLevelClick()
    {
        lineIndex = 3;

        deselectAllLines();

        clickSoundSource.PlayOneShot(clickBtnSound);

        Image level3 = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetComponent<Image>();
        level3.color = new Color (level3.color.r, level3.color.g, level3.color.b, 1f);

        transform.GetChild(7).GetChild(1).GetChild(1).GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Same steps as firstLevelClick, for lineIndex 4 and level button child 4.
    /// </summary>
    private void fourLevelClick()
    {
        lineIndex = 4;

        deselectAllLines();

        clickSoundSource.PlayOneShot(clickBtnSound);
        Image level4 = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetComponent<Image>();

        level4.color = new Color (level4.color.r, level4.color.g, level4.color.b, 1f);

        transform.GetChild(7).GetChild(1).GetChild(1).GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Same steps as firstLevelClick, for lineIndex 5 and level button child 5.
    /// </summary>
    private void fiveLevelClick()
    {
        lineIndex = 5;

        deselectAllLines();

        clickSoundSource.PlayOneShot(clickBtnSound);
        Image level5 = transform.GetChild(7).GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetComponent<Image>();

        level5.color = new Color (level5.color.r, level5.color.g, level5.color.b, 1f);

        transform.GetChild(7).GetChild(1).GetChild(1).GetComponent<Button>().interactable = true;
    }

    /// <summary>
    /// Opens the route panel. It hides the arrows, the rating image, children 3 and 4 and the
    /// scroll view, and shows 7/0, 7/1 and 8/3. canChangePanelColor makes Update activate child 7
    /// and darken its backdrop over about 0.7 s while lowering the volume.
    /// </summary>
    private void selectorClick()
    {
        clickSoundSource.PlayOneShot(clickBtnSound);

        canChangePanelColor = true;
        raitingImg.enabled = false;
        nxtBtn.SetActive(false);
        prevBtn.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
        transform.GetChild(4).gameObject.SetActive(false);
        transform.GetChild(7).GetChild(0).gameObject.SetActive(true);
        transform.GetChild(7).GetChild(1).gameObject.SetActive(true);
        transform.GetChild(8).GetChild(3).gameObject.SetActive(true);

        scroll_viewPort.SetActive(false);
    }

    /// <summary>
    /// Enters the driver-cab view. It hides UI children 3 and 6 and shows 4 and 5, then the branch
    /// matching currentTrain activates that model's cab camera with its mouse rotator and turns off
    /// the saloon camera and its rotator. Comparisons are exact, so "81-717" and "81-717.6" never
    /// both match; an unknown name changes the UI but no camera.
    /// </summary>
    private void cabCam()
    {
        clickSoundSource.PlayOneShot(clickBtnSound);

        prevBtn.SetActive(false);
        nxtBtn.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
        transform.GetChild(5).gameObject.SetActive(true);
        transform.GetChild(4).gameObject.SetActive(true);
        transform.GetChild(6).gameObject.SetActive(false);

        selector_btn.gameObject.SetActive(false);

        if(currentTrain == "81-717")
        {
            cabCam717.SetActive(true);
            salonCam717.SetActive(false);

            cabCam717.transform.GetComponent<SimpleMouseRotator>().enabled = true;
            salonCam717.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }

        if(currentTrain == "R143")
        {
            cabCam143.SetActive(true);
            salonCam143.SetActive(false);

            cabCam143.transform.GetComponent<SimpleMouseRotator>().enabled = true;
            salonCam143.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }

        if(currentTrain == "81-760")
        {
            cabCam760.SetActive(true);
            salonCam760.SetActive(false);

            cabCam760.transform.GetComponent<SimpleMouseRotator>().enabled = true;
            salonCam760.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }

        if(currentTrain == "81-720")
        {
            cabCam720.SetActive(true);
            salonCam720.SetActive(false);

            cabCam720.transform.GetComponent<SimpleMouseRotator>().enabled = true;
            salonCam720.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }

        if(currentTrain == "81-707")
        {
            cabCam707.SetActive(true);
            salonCam707.SetActive(false);

            cabCam707.transform.GetComponent<SimpleMouseRotator>().enabled = true;
            salonCam707.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }

        if(currentTrain == "81-717.6")
        {
            cabCam8p6.SetActive(true);
            salonCam8p6.SetActive(false);

            cabCam8p6.transform.GetComponent<SimpleMouseRotator>().enabled = true;
            salonCam8p6.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }

    }

    /// <summary>
    /// Undoes cabCam: brings back the selector and the arrows (subject to the index ends), turns
    /// child 3 on and 5 off, and deactivates the current model's cab camera and rotator. Only the
    /// camera of the model named in currentTrain at this moment is switched off.
    /// </summary>
    private void cabCamToAngar()
    {
        clickSoundSource.PlayOneShot(clickBtnSound);

        selector_btn.gameObject.SetActive(true);

        if(trains_select.current_index != 0){
            prevBtn.SetActive(true);
        }
        if (trains_select.current_index != 5) {
            nxtBtn.SetActive(true);
        }
        
        transform.GetChild(3).gameObject.SetActive(true);
        transform.GetChild(5).gameObject.SetActive(false);

        if(currentTrain == "R143")
        {
            cabCam143.SetActive(false);
            cabCam143.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }
        if(currentTrain == "81-717")
        {
            cabCam717.SetActive(false);
            cabCam717.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }
        if(currentTrain == "81-760")
        {
            cabCam760.SetActive(false);
            cabCam760.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }
        if(currentTrain == "81-720")
        {
            cabCam720.SetActive(false);
            cabCam720.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }
        if(currentTrain == "81-707")
        {
            cabCam707.SetActive(false);
            cabCam707.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }
        if(currentTrain == "81-717.6")
        {
            cabCam8p6.SetActive(false);
            cabCam8p6.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }
    }

    /// <summary>
    /// Enters the saloon view, mirroring cabCam: children 4 and 5 are hidden and 3 and 6 shown, and
    /// only the branch matching currentTrain swaps that model's cab camera off and its saloon
    /// camera and rotator on.
    /// </summary>
    private void indoorCam()
    {
        clickSoundSource.PlayOneShot(clickBtnSound);

        selector_btn.gameObject.SetActive(false);

        prevBtn.SetActive(false);
        nxtBtn.SetActive(false);

        transform.GetChild(4).gameObject.SetActive(false);
        transform.GetChild(6).gameObject.SetActive(true);
        transform.GetChild(3).gameObject.SetActive(true);
        transform.GetChild(5).gameObject.SetActive(false);

        if(currentTrain == "R143")
        {
            salonCam143.SetActive(true);
            cabCam143.SetActive(false);

            cabCam143.transform.GetComponent<SimpleMouseRotator>().enabled = false;
            salonCam143.transform.GetComponent<SimpleMouseRotator>().enabled = true;
        }

        if(currentTrain == "81-717")
        {
            salonCam717.SetActive(true);
            cabCam717.SetActive(false);

            cabCam717.transform.GetComponent<SimpleMouseRotator>().enabled = false;
            salonCam717.transform.GetComponent<SimpleMouseRotator>().enabled = true;
        }

        if(currentTrain == "81-760")
        {
            salonCam760.SetActive(true);
            cabCam760.SetActive(false);

            cabCam760.transform.GetComponent<SimpleMouseRotator>().enabled = false;
            salonCam760.transform.GetComponent<SimpleMouseRotator>().enabled = true;
        }

        if(currentTrain == "81-720")
        {
            salonCam720.SetActive(true);
            cabCam720.SetActive(false);

            cabCam720.transform.GetComponent<SimpleMouseRotator>().enabled = false;
            salonCam720.transform.GetComponent<SimpleMouseRotator>().enabled = true;
        }

        if(currentTrain == "81-707")
        {
            salonCam707.SetActive(true);
            cabCam707.SetActive(false);

            cabCam707.transform.GetComponent<SimpleMouseRotator>().enabled = false;
            salonCam707.transform.GetComponent<SimpleMouseRotator>().enabled = true;
        }

        if(currentTrain == "81-717.6")
        {
            salonCam8p6.SetActive(true);
            cabCam8p6.SetActive(false);

            cabCam8p6.transform.GetComponent<SimpleMouseRotator>().enabled = false;
            salonCam8p6.transform.GetComponent<SimpleMouseRotator>().enabled = true;
        }
        


    }

    /// <summary>
    /// Undoes indoorCam: restores the selector and the arrows by the same index rule, turns child 4
    /// back on and 6 off, and deactivates the matching saloon camera and its rotator.
    /// </summary>
    private void indoorCamToAngar()
    {
        clickSoundSource.PlayOneShot(clickBtnSound);

        selector_btn.gameObject.SetActive(true);

        if(trains_select.current_index != 0){
            prevBtn.SetActive(true);
        }
        if (trains_select.current_index != 5) {
            nxtBtn.SetActive(true);
        }
        
        transform.GetChild(4).gameObject.SetActive(true);
        transform.GetChild(6).gameObject.SetActive(false);

        if(currentTrain == "R143")
        {
            salonCam143.SetActive(false);
            salonCam143.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }

        if(currentTrain == "81-717")
        {
            salonCam717.SetActive(false);
            salonCam717.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }

        if(currentTrain == "81-760")
        {
            salonCam760.SetActive(false);
            salonCam760.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }

        if(currentTrain == "81-720")
        {
            salonCam720.SetActive(false);
            salonCam720.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }

        if(currentTrain == "81-707")
        {
            salonCam707.SetActive(false);
            salonCam707.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }
        if(currentTrain == "81-717.6")
        {
            salonCam8p6.SetActive(false);
            salonCam8p6.transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }

    }

    /// <summary>
    /// Deactivates children 0 through 8 inclusive, nine objects; child 9 and higher keep their
    /// state, which goToLine relies on when it turns on 9, 22 and 23 afterwards.
    /// </summary>
    private void hideAllUI()
    {
        for(int i = 0; i <= 8; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Read only for current_index, when deciding which arrow buttons to show again.
    /// </summary>
    public trains_rotator trains_select;
    
    /// <summary>
    /// Called from Update while the screen is fully black. The branch for currentTrain places the
    /// two start anchors, moves two car objects out of "depo" under them, resets their local pose,
    /// deactivates "depo", swaps the UI for child 9 and turns on that model's cab camera. Each
    /// model's cars must sit at consecutive depo indices (0–1, 2–3, 4–5, 6–7, 8–9, 10–11), and only
    /// one branch can match per call.
    /// </summary>
    private void goToLine()
    {
        if (currentTrain == "R143")
        {
            rotation = Quaternion.Euler (0, 90, 0);

            
            // For this model the second anchor sits 18.01 units behind the head anchor along x,
            // and both share the same small drop in height.
            GameObject.Find ("start_position_head_car").transform.localPosition = new Vector3 (
                0,
                -0.16f,
                0
            );

            GameObject.Find ("start_position_car").transform.localPosition = new Vector3 (
                -18.01f,
                -0.16f,
                0
            );


            // SetParent keeps the car's world position, so the next statements reset its local
            // position and rotation. Moving it out shifts depo's next child down to index 0.
            GameObject.Find("depo").transform.GetChild(0).SetParent(GameObject.Find("start_position_head_car").transform);

            // GetChild(0) finds the moved car only if start_position_head_car had no children
            // before, since SetParent appends it as the last child.
            GameObject.Find("start_position_head_car").transform.GetChild(0).localPosition = new Vector3(
                0,
                0,
                0
            );


            GameObject.Find("start_position_head_car").transform.GetChild(0).localRotation = rotation;

            
            
            // Index 0 again on purpose: after the first move, what was index 1 is now index 0, so
            // this takes the second car.
            GameObject.Find("depo").transform.GetChild(0).SetParent(GameObject.Find("start_position_car").transform);

            GameObject.Find("start_position_car").transform.GetChild(0).localPosition = new Vector3(
                0,
                0,
                0
            );
            GameObject.Find("start_position_car").transform.GetChild(0).localRotation = rotation;
            


            // GameObject.Find skips inactive objects, so once "depo" is deactivated, later lookups
            // by that name return null.
            GameObject.Find("depo").SetActive(false);
            hideAllUI();
            transform.GetChild(9).gameObject.SetActive(true);

            // Child 2 of start_position_head is moved along x by a per-model distance: 6.848 here,
            // 10.944 for 81-760 and 7.773 for the other models.
            GameObject.Find("start_position_head").transform.GetChild(2).localPosition = new Vector3(

                6.848f,
                0f,
                0);

            cabCam143.SetActive(true);

        }
        // This model's cars are depo children 2 and 3; index 2 is used twice for the same shifting
        // reason as above, and the anchors are 19.8 apart.
        if (currentTrain == "81-717")
        {
            rotation = Quaternion.Euler(0, 180, 0);


            GameObject.Find("start_position_head_car").transform.localPosition = new Vector3(
                0,
                -0.21f,
                0);

            GameObject.Find("start_position_car").transform.localPosition = new Vector3(
                -19.8f,
                -0.21f,
                0);

            GameObject.Find("depo").transform.GetChild(2).SetParent(GameObject.Find("start_position_head_car").transform);

            GameObject.Find("start_position_head_car").transform.GetChild(0).localPosition = new Vector3(
                0,
                0,
                0
            );
            GameObject.Find("start_position_head_car").transform.GetChild(0).localRotation = rotation;
            
            
            GameObject.Find("depo").transform.GetChild(2).SetParent(GameObject.Find("start_position_car").transform);

            GameObject.Find("start_position_car").transform.GetChild(0).localPosition = new Vector3(
                0,
                0,
                0
            );

            // The second car is turned by Euler(180, 180, 0) instead of sharing the head car's
            // yaw-only rotation.
            GameObject.Find("start_position_car").transform.GetChild(0).localRotation = Quaternion.Euler(
                180,
                180,
                0
            );

            GameObject.Find("depo").SetActive(false);
            hideAllUI();
            transform.GetChild(9).gameObject.SetActive(true);

            GameObject.Find("start_position_head").transform.GetChild(2).localPosition = new Vector3(
                7.773f,
                0,
                0);

            cabCam717.SetActive(true);
        }
        // Cars are depo children 4 and 5 and the anchors are 23.13 apart. Both cars are raised
        // 0.203; the head car gets identity rotation, while the second car is shifted 0.54 along x
        // and gets the 180° yaw.
        if (currentTrain == "81-760")
        {

            rotation = Quaternion.Euler(0, 180, 0);


            GameObject.Find("start_position_head_car").transform.localPosition = new Vector3(
                0f,
                -0.21f,
                0);

            GameObject.Find("start_position_car").transform.localPosition = new Vector3(
                -23.13f,
                -0.21f,
                0);

            GameObject.Find("depo").transform.GetChild(4).SetParent(GameObject.Find("start_position_head_car").transform);

            GameObject.Find("start_position_head_car").transform.GetChild(0).localPosition = new Vector3(
                0,
                0.203f,
                0
            );

            GameObject.Find("start_position_head_car").transform.GetChild(0).localRotation = Quaternion.Euler(
                0,
                0,
                0
            );

            GameObject.Find("depo").transform.GetChild(4).SetParent(GameObject.Find("start_position_car").transform);

            GameObject.Find("start_position_car").transform.GetChild(0).localPosition = new Vector3(
                0.54f,
                0.203f,
                0
            );

            GameObject.Find("start_position_car").transform.GetChild(0).localRotation = rotation;

            GameObject.Find("depo").SetActive(false);
            hideAllUI();

            transform.GetChild(9).gameObject.SetActive(true);

            GameObject.Find("start_position_head").transform.GetChild(2).localPosition = new Vector3(

                10.944f,
                0f,
                0);

            cabCam760.SetActive(true);
        }
        // Cars are depo children 6 and 7; the anchors are 20.39 apart and both cars get the 180°
        // yaw at zero local offset.
        if (currentTrain == "81-720")
        {

            rotation = Quaternion.Euler(0, 180, 0);
            
            GameObject.Find("start_position_head_car").transform.localPosition = new Vector3(
                0f,
                -.21f,
                0f);

            GameObject.Find("start_position_car").transform.localPosition = new Vector3(
                -20.39f,
                -0.21f,
                0);

            GameObject.Find("depo").transform.GetChild(6).SetParent(GameObject.Find("start_position_head_car").transform);

            GameObject.Find("start_position_head_car").transform.GetChild(0).localPosition = new Vector3(
                0,
                0,
                0);


            GameObject.Find("start_position_head_car").transform.GetChild(0).localRotation = rotation;


            GameObject.Find("depo").transform.GetChild(6).SetParent(GameObject.Find("start_position_car").transform);

            GameObject.Find("start_position_car").transform.GetChild(0).localPosition = new Vector3(
                0f,
                0f,
                0f
            );

            GameObject.Find("start_position_car").transform.GetChild(0).localRotation = rotation;

            GameObject.Find("depo").SetActive(false);
            hideAllUI();

            transform.GetChild(9).gameObject.SetActive(true);

            GameObject.Find("start_position_head").transform.GetChild(2).localPosition = new Vector3(
                7.773f,
                0f,
                0);

            cabCam720.SetActive(true);
        }
        // Cars are depo children 8 and 9, with the same 20.39 spacing; the second car is offset
        // 0.61 along x and left at identity rotation.
        if (currentTrain == "81-707")
        {

            rotation = Quaternion.Euler(0, 180, 0);

            GameObject.Find("start_position_head_car").transform.localPosition = new Vector3(
                0f,
                -.21f,
                0f);

            GameObject.Find("start_position_car").transform.localPosition = new Vector3(
                -20.39f,
                -0.21f,
                0);

            GameObject.Find("depo").transform.GetChild(8).SetParent(GameObject.Find("start_position_head_car").transform);

            GameObject.Find("start_position_head_car").transform.GetChild(0).localPosition = new Vector3(
                0,
                0,
                0);


            GameObject.Find("start_position_head_car").transform.GetChild(0).localRotation = rotation;


            GameObject.Find("depo").transform.GetChild(8).SetParent(GameObject.Find("start_position_car").transform);

            GameObject.Find("start_position_car").transform.GetChild(0).localPosition = new Vector3(
                0.61f,
                0f,
                0f
            );

            GameObject.Find("start_position_car").transform.GetChild(0).localRotation =
            Quaternion.Euler(0f, 0f, 0f);

            GameObject.Find("depo").SetActive(false);
            hideAllUI();

            transform.GetChild(9).gameObject.SetActive(true);

            GameObject.Find("start_position_head").transform.GetChild(2).localPosition = new Vector3(
                7.773f,
                0f,
                0);

            cabCam707.SetActive(true);
        }

        // Cars are depo children 10 and 11, with the same 20.39 spacing; the second car is offset
        // -0.3 along x and both get the 180° yaw.
        if (currentTrain == "81-717.6")
        {
            rotation = Quaternion.Euler(0, 180, 0);

            GameObject.Find("start_position_head_car").transform.localPosition = new Vector3(
                0f,
                -.21f,
                0f);

            GameObject.Find("start_position_car").transform.localPosition = new Vector3(
                -20.39f,
                -0.21f,
                0);

            GameObject.Find("depo").transform.GetChild(10).SetParent(GameObject.Find("start_position_head_car").transform);

            GameObject.Find("start_position_head_car").transform.GetChild(0).localPosition = new Vector3(
                0,
                0,
                0);


            GameObject.Find("start_position_head_car").transform.GetChild(0).localRotation = rotation;

            GameObject.Find("depo").transform.GetChild(10).SetParent(GameObject.Find("start_position_car").transform);

            GameObject.Find("start_position_car").transform.GetChild(0).localPosition = new Vector3(
                -0.3f,
                0f,
                0f
            );

            GameObject.Find("start_position_car").transform.GetChild(0).localRotation = rotation;

            GameObject.Find("depo").SetActive(false);
            hideAllUI();

            transform.GetChild(9).gameObject.SetActive(true);

            GameObject.Find("start_position_head").transform.GetChild(2).localPosition = new Vector3(
                7.773f,
                0f,
                0);

            cabCam8p6.SetActive(true);
        }

        // Runs on every call, even when currentTrain matched no branch: it enables the train
        // control script, the lSounsScript component and camSetup, and shows the informator button
        // and children 22 and 23.
        informatorBtn.SetActive(true);

        trainControlScript.enabled = true;

		// The directional light is turned off and a fixed warm ambient colour takes over the scene
		// lighting.
		directLight.enabled = false;

		RenderSettings.ambientLight = new Color(0.6f,0.5f,0.2f);


		transform.GetChild(22).gameObject.SetActive(true);
		transform.GetChild(23).gameObject.SetActive(true);

		lSounsScript.enabled = true;

        camSetup.SetActive(true);

    }

    /// <summary>
    /// Only raises a flag; the fade to black and the single call to goToLine happen in Update over
    /// later frames.
    /// </summary>
    private void showLineBgInit()
    {
        canStartShowLineBg = true;
    }

    /// <summary>
    /// Static toggle for the SimpleMouseRotator on the object named "depo"; exactly one of the two
    /// branches runs per call. It needs "depo" to be active, since Find does not return inactive
    /// objects.
    /// </summary>
    public static void cmeraActive(bool toActivate)
    {
        if (toActivate)
        {
            GameObject.Find("depo").transform.GetComponent<SimpleMouseRotator>().enabled = true;
        }
        if (!toActivate)
        {
            GameObject.Find("depo").transform.GetComponent<SimpleMouseRotator>().enabled = false;
        }
    }

    /// <summary>
    /// Plays the click and shows exit_menu; this handler itself does not leave the scene.
    /// </summary>
    private void exitClick()
    {
        clickSoundSource.PlayOneShot (clickBtnSound);

        exit_menu.SetActive(true);
    }

	/// <summary>
	/// Disabled until goToLine enables it.
	/// </summary>
	public light_and_sound_station lSounsScript;

	public Light directLight;








    /// <summary>
    /// Lock overlays for levels 2–4, cached in Start.
    /// </summary>
    private Image secondLock;
    private Image thirdLock;
    private Image fourLock;

    /// <summary>
    /// The go button at 7/1/1; the level handlers make it interactable.
    /// </summary>
    private Button goRoadButton;

    /// <summary>
    /// Seconds spent at full black; reaching 1 triggers goToLine, and it is reset to 0 when the
    /// fade-out ends.
    /// </summary>
    private float counter_lineBg;


    /// <summary>
    /// Cab and saloon camera pairs for the remaining models, chosen by currentTrain in the camera
    /// handlers and in goToLine.
    /// </summary>
    public GameObject salonCam760;
    public GameObject cabCam760;

    public GameObject salonCam720;
    public GameObject cabCam720;

    public GameObject cabCam707;
    public GameObject salonCam707;

    public GameObject cabCam8p6;
    public GameObject salonCam8p6;

    public Image nxtBtnImage;
    public Image prevBtnImage;

    /// <summary>
    /// Shown or hidden together with realtime reflection probes in Start.
    /// </summary>
    public GameObject metalicPlane;


    /// <summary>
    /// Runs up to three fades per frame, driven by flags from the click handlers. All rates are
    /// scaled by Time.deltaTime, so the durations below are in seconds whatever the frame rate.
    /// </summary>
    private void Update()
    {

        if (canChangePanelColor)
        {
            // Re-activated and re-fetched every frame while the fade-in runs; this also fills
            // panel for the fade-out branch.
            transform.GetChild(7).gameObject.SetActive(true);

            panel = transform.GetChild(7).GetComponent<Image>();
            

            // Alpha rises 0.97 per second while the volume falls 0.4 per second down to 0.32. From
            // 0 the backdrop reaches 0.7 after about 0.72 s, where the next check clamps it and
            // clears the flag.
            if (panel.color.a <= 1f)
            {
                panel.color = new Color(0f, 0f, 0f, panel.color.a + 0.97f * Time.deltaTime);

                GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume - 0.4f * Time.deltaTime;
                
                if(GetComponent<AudioSource>().volume <= 0.32f)
                {
                    GetComponent<AudioSource>().volume = 0.32f;
                }
            }

            if (panel.color.a >= 0.7f)
            {
                panel.color = new Color(0f, 0f, 0f, 0.7f);
                canChangePanelColor = false;
            }
        }

        // Fades the backdrop out at 0.97 per second while the volume climbs 0.5 per second up to
        // 0.617. From 0.7, alpha passes 0.1 after about 0.62 s, then snaps to 0 and child 7 is
        // deactivated.
        if (canHidePanelRoute)
        {
            transform.GetChild(7).GetChild(0).gameObject.SetActive(false);
            transform.GetChild(7).GetChild(1).gameObject.SetActive(false);

            panel.color = new Color(0f, 0f, 0f, panel.color.a - 0.97f * Time.deltaTime);

            GetComponent<AudioSource>().volume = GetComponent<AudioSource>().volume + 0.5f * Time.deltaTime;

            if(GetComponent<AudioSource>().volume >= 0.617f)
            {
                GetComponent<AudioSource>().volume = 0.617f;
            }

            if (panel.color.a <= 0.1f)
            {
                panel.color = new Color(0f, 0f, 0f, 0f);
                canHidePanelRoute = false;

                transform.GetChild(7).gameObject.SetActive(false);
            }
        }

        // Darkens goToLineBg at 0.7 per second, about 1.43 s from clear, and fades
        // clickSoundSource to 0 at the same rate. Once alpha reaches 1 it is clamped and
        // counter_lineBg starts counting.
        if (canStartShowLineBg)
        {
            goToLineBgObj.SetActive(true);
            goToLineBg.color = new Color(0f, 0f, 0f, goToLineBg.color.a + 0.7f * Time.deltaTime);

            clickSoundSource.volume = clickSoundSource.volume - 0.7f * Time.deltaTime;

            if(clickSoundSource.volume <= 0f){
                clickSoundSource.volume = 0f;
            }

            if (goToLineBg.color.a >= 1f)
            {
                goToLineBg.color = new Color(0f, 0f, 0f, 1f);
                counter_lineBg += 1f * Time.deltaTime;
            }
        }

        // After one second at full black this block takes over. On that first frame alpha is still
        // exactly 1, so goToLine runs, and the same frame lowers alpha below 1, so goToLine runs
        // once per transition. Clearing canStartShowLineBg stops the fade-in, then the overlay
        // clears in about 1.43 s, hides itself and resets the counter.
        if(counter_lineBg >= 1f)
        {
            if (goToLineBg.color.a >= 1)
            {
                goToLine();
            }
            
            canStartShowLineBg = false;
            goToLineBg.color = new Color(0f, 0f, 0f, goToLineBg.color.a - 0.7f * Time.deltaTime);

            if(goToLineBg.color.a <= 0f)
            {
                goToLineBg.color = new Color(0f, 0f, 0f, 0f);
                goToLineBgObj.SetActive(false);
                counter_lineBg = 0f;
            }
        }

    } 

    
}
