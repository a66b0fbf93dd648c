/*
 * Runs the cab start-up sequence after the start button is pressed. The click reveals the cab
 * controls, marks the controller as blocked and starts a timer. Update drives timed sound steps, a
 * compressor gauge bar and status texts from that timer. When the bar reaches width 120 the
 * controls become usable and the timer stops. From then on Update refills the bar at the same rate
 * whenever its width drops to 80 or below. Texts follow the currentLang preference, with Russian
 * for any value other than eng.
 */
using UnityEngine;
using UnityEngine.UI;

public class train_prepare : MonoBehaviour
{
    public GameObject start_buttonObj;
    public GameObject doorsBtn;
    public GameObject LightBtn;
    public GameObject HeadLbtn;
    public GameObject controllerBg;
    public GameObject controlPress;
    public GameObject controlSys;
    public GameObject hornBtnObj;
    public Button start_button;
    public Button controller_t;
    public Button controller_x;
    public Button doors_button;
    public Button head_light_button;
    public Button cab_light_button;
    public Button hornBtn;
    public Text controllerText;
    public Text compressorText;
    public AudioSource generalAudio;
    public AudioSource trainAudio;
    public AudioClip compressor_au;
    public AudioClip bpsn_au;
    public AudioClip check_au;
    public AudioClip beep_au;
    public Image akb_img;
    public Image cs_image;
    public RectTransform progressBar;
    public message_creator msg_sender;
    public train_controller tr_ctrl;
    public trainSystemsControl trs_control;
    /// <summary>
    /// Seconds since the start button was clicked; it stops and returns to 0 when the bar first
    /// reaches 120.
    /// </summary>
    float counter;
    public way_builder w_build;
    bool canStartCounter;
    bool canPlayCompressor;
    /// <summary>
    /// Set once start-up completes; it enables the refill logic at the end of Update.
    /// </summary>
    bool canManageCompressor;
    /// <summary>
    /// True while a refill runs, from width 80 or below until 120.
    /// </summary>
    bool startPress;
 
    void Start()
    {
        start_button.onClick.AddListener(startButtonClick);
    }

    /// <summary>
    /// Plays compressor_au at most once, even though Update calls this every frame between 3 and 4
    /// s.
    /// </summary>
    void playCompressor()
    {
        if (!canPlayCompressor)
        {
            generalAudio.PlayOneShot(compressor_au);
            canPlayCompressor = true;
        }
    }

    /// <summary>
    /// Also sets trs_control.clearToShow and tr_ctrl.canSearchCam, which turns on the cab camera
    /// effect in train_controller, and calls w_build.changeInformator.
    /// </summary>
    void startButtonClick()
    {
        trs_control.clearToShow = true;
        generalAudio.PlayOneShot(check_au);
        canStartCounter = true;
        start_buttonObj.SetActive(false);
        doorsBtn.SetActive(true);
        LightBtn.SetActive(true);
        HeadLbtn.SetActive(true);
        controllerBg.SetActive(true);
        controlPress.SetActive(true);
        controlSys.SetActive(true);
        hornBtnObj.SetActive(true);
        if (PlayerPrefs.GetString("currentLang") != "eng")
        {
            msg_sender.createMessage("info", "Подготовка к запуску систем... Подождите", 0);
            controllerText.text = "Блокировка вкл.";
        }
        else
        {
            msg_sender.createMessage("info", "Preparing for the start... Wait", 0);
            controllerText.text = "Blocked";
        }
        controllerText.color = Color.red;
        generalAudio.PlayOneShot(beep_au);
        trainAudio.Play();
        tr_ctrl.canSearchCam = true;
        GameObject.Find("Directional light_screen").transform.GetComponent<Light>().enabled = true;
        w_build.changeInformator();

    }

    void Update()
    {
        if (canStartCounter)
        {
            counter += 1 * Time.deltaTime;
        }
        // Between 2 and 3 s, whatever generalAudio is playing is stopped on each frame.
        if ((counter >= 2) && (counter <= 3))
        {
            generalAudio.Stop();
        }
        if ((counter >= 3) && (counter < 4))
        {
            playCompressor();
        }
        // After 4 s the bar widens by 3 units per second, and the status message is sent on every
        // frame of this stage.
        if (counter > 4)
        {

            progressBar.sizeDelta = new Vector2(progressBar.sizeDelta.x + 3 * Time.deltaTime, progressBar.sizeDelta.y);
            if (PlayerPrefs.GetString("currentLang") != "eng")
            {
                msg_sender.createMessage("info", "Запуск систем поезда... Подождите", 0);
                compressorText.text = "Компр.: работа";
            }
            else
            {
                msg_sender.createMessage("info", "Starting engine and compressor... Wait", 0);
                compressorText.text = "State: busy";
            }
            // Indicators turn green at widths 100 and 105, and start-up completes at 120; growing
            // from 100 to 120 takes about 6.7 s.
            if (progressBar.sizeDelta.x >= 100)
                akb_img.color = Color.green;
            if (progressBar.sizeDelta.x >= 105)
                cs_image.color = Color.green;
            if (progressBar.sizeDelta.x >= 120)
            {
                generalAudio.Stop();
                generalAudio.PlayOneShot(check_au);
                if (PlayerPrefs.GetString("currentLang") != "eng")
                {
                    compressorText.text = "Компр.: ожидание";
                    controllerText.text = "Контроллер";
                    msg_sender.createMessage("info", "Состав готов к работе. Удачного пути", 0);
                }
                else
                {
                    compressorText.text = "State: waiting";
                    controllerText.text = "Controller";
                    msg_sender.createMessage("info", "The train is ready to go. Good luck!", 0);
                }
                controllerText.color = Color.white;
                canManageCompressor = true;
                controller_t.interactable = true;
                controller_x.interactable = true;
                head_light_button.interactable = true;
                cab_light_button.interactable = true;
                // Stopping and zeroing the counter ends this stage, so the timed blocks above stop
                // running.
                canStartCounter = false;
                counter = 0;

            }
        }
        if (canManageCompressor)
        {
            // A width of 80 or below starts a refill; from 80 to 120 at 3 units per second it
            // lasts about 13.3 s.
            if (progressBar.sizeDelta.x <= 80)
            {
                startPress = true;
            }
            if (startPress)
            {
                // Restarts the compressor sound whenever it finishes, so it repeats for the whole
                // refill.
                if (!generalAudio.isPlaying)
                {
                    generalAudio.PlayOneShot(compressor_au);
                }
                if (PlayerPrefs.GetString("currentLang") != "eng")
                {
                    compressorText.text = "Компр.: работа";
                }
                else
                {
                    compressorText.text = "State: busy";
                }
                progressBar.sizeDelta = new Vector2(progressBar.sizeDelta.x + 3 * Time.deltaTime, progressBar.sizeDelta.y);
                if (progressBar.sizeDelta.x >= 120)
                {
                    generalAudio.Stop();
                    generalAudio.PlayOneShot(check_au);
                    if (PlayerPrefs.GetString("currentLang") != "eng")
                    {
                        compressorText.text = "Компр.: ожидание";
                    }
                    else
                    {
                        compressorText.text = "State: waiting";
                    }
                    startPress = false;
                }
            }
        }
    }
}
