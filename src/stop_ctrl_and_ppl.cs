/*
 * Runs a train's station stop by comparing the x position of trainFrontRadar with
 * startStationMarker and stopMarker every frame. Between the two markers it shows a stop gauge
 * whose handle turns green inside a target band. It enables the door and camera buttons while the
 * handle is green and tr_ctrl_script.expFloat is not positive. Pressing the door button starts a
 * timed boarding cycle that toggles passenger objects and updates counts, and pressing it again
 * afterwards locks the buttons. Once the radar reaches stopMarker, the UI is restored, the
 * informator advances one station, and a completed boarding earns a 100-point bonus.
 */
using UnityEngine;
using UnityEngine.UI;

public class stop_ctrl_and_ppl : MonoBehaviour
{


	public Button doorsClsButton;
	public Button st_cameraBtn;

	public message_creator msg_create;
	public GameObject stopMarker;
	public GameObject trainFrontRadar;

	public GameObject startStationMarker;
	public GameObject stopProgressWindow;

	public GameObject toHide1;
	public GameObject toHide2;
	public GameObject toHide3;
	public GameObject toHide4;
	public GameObject toHide5;
	public GameObject toHide6;

	/// <summary>
	/// Latch that lets the informator advance once per station: it is set true on every frame
	/// between the markers and cleared on the first frame past stopMarker.
	/// </summary>
	private bool canChangeInf = true;

	public Control_angar ctrl_angarScript;
	public spd_ctrl_system ctrl_spd_fines;
	public train_controller tr_ctrl_script;
	public spd_calculator sp_calc;
	public way_builder way_build;

	public Image handle;

	private float calcPosition;

	/// <summary>
	/// Number of boarding steps done in the current cycle; the cycle ends when it passes 7, which
	/// is after eight steps.
	/// </summary>
	private int i;
	/// <summary>
	/// Random 0, 1 or 2 for each step; 0 and 1 add five passengers and 2 removes five, so additions
	/// are twice as likely.
	/// </summary>
	private int plusOrMinus;

	/// <summary>
	/// Displayed passenger count; it is only decreased while above zero, so it stays at zero or
	/// above, in steps of five.
	/// </summary>
	private int passangersCountOp;

	/// <summary>
	/// True from the end of a boarding cycle until the radar passes stopMarker; it switches the
	/// door button from starting boarding to locking the buttons, and it gates the stop bonus.
	/// </summary>
	private bool passangersMoved;

	private Scrollbar stopPosIndicator;

	public Text sp_text_on_control;
	public Text sp_text_main;

	public AudioSource audioUnit;
	public AudioClip canMoveFromStation;

	public Text passangerCountText;

	/// <summary>
	/// Seconds accumulated since the last boarding step.
	/// </summary>
	private float counter;

	/// <summary>
	/// True while the boarding cycle is running.
	/// </summary>
	private bool passangersCanMove;
	/// <summary>
	/// Set by the second door-button press; it blocks re-enabling the buttons until the radar
	/// passes stopMarker.
	/// </summary>
	private bool hault;
	private bool clear;

	private int randomSelect;

	/// <summary>
	/// When false, the gauge window is not shown and the buttons are not enabled between the
	/// markers, though the disabling checks and the gauge movement still run.
	/// </summary>
	public bool process_ = true;

    /// <summary>
    /// Index k here pairs with index k of each train array, so a single random index toggles a
    /// station passenger and a train passenger together.
    /// </summary>
    public GameObject[] pipl_station = new GameObject[8];

    public GameObject[] pipl_trin_717 = new GameObject[8];
    public GameObject[] pipl_train_r143 = new GameObject[8];
    public GameObject[] pipl_train_760 = new GameObject[8];
    public GameObject[] pipl_train_720 = new GameObject[8];
    public GameObject[] pipl_train_707 = new GameObject[8];
    public GameObject[] pipl_train_8p6 = new GameObject[8];

    // Use this for initialization
    void Start () {
        stopPosIndicator = stopProgressWindow.transform.GetComponent<Scrollbar>();
        doorsClsButton.onClick.AddListener(passangersMover);
    }

    /// <summary>
    /// A first press, made before any boarding has finished, starts boarding. A press after
    /// boarding has finished sets hault and disables both buttons until the radar passes
    /// stopMarker.
    /// </summary>
    void passangersMover()
    {
        if (!passangersMoved)
        {
            passangersCanMove = true;
        }
        if (passangersMoved)
        {
            hault = true;
            doorsClsButton.interactable = false;
            st_cameraBtn.interactable = false;
        }
    }

    // Update is called once per frame
    void Update () {

        // The stop zone lies strictly between startStationMarker and stopMarker on x.
        if (trainFrontRadar.transform.position.x > startStationMarker.transform.position.x)
        {
            if (trainFrontRadar.transform.position.x < stopMarker.transform.position.x)
            {
                canChangeInf = true;

                if (process_)
                {

                    //делает активным фрейм со шкалой и скоростью на манекне
                    if (!stopProgressWindow.activeSelf)
                    {
                        // This runs only on the first frame in the zone, because the window is
                        // active afterwards. It also switches the speed readout to the gauge text.
                        toHide1.SetActive(false);
                        toHide2.SetActive(false);
                        stopProgressWindow.SetActive(true);

                        // перенаправление показателей текущей скорости в окно на манекне
                        sp_calc.spdValueText = sp_text_on_control;
                    }
                    // кнопки возле дверей с лампочками
                    if (handle.color.g == 1 && tr_ctrl_script.expFloat <= 0 && !hault && !passangersCanMove)
                    {
                        // Reached only when the handle is green (g == 1), expFloat is zero or
                        // less, and the stop is neither locked nor boarding. Red has g equal to 0,
                        // so a red handle never passes.
                        doorsClsButton.interactable = true;
                        st_cameraBtn.interactable = true;
                    }
                }

                 //кнопки закрываются, если ручка не в нуле, то кнопка нажимается
                if (handle.color.g == 0 && tr_ctrl_script.expFloat >= 0)
                {
                    // A red handle (g == 0) with expFloat zero or above disables both buttons;
                    // this check runs whatever process_ is.
                    doorsClsButton.interactable = false;
                    st_cameraBtn.interactable = false;
                }
                if (passangersCanMove)
                {
                    // During boarding the door button stays disabled even if the check above
                    // enabled it; only the end of the cycle re-enables it.
                    doorsClsButton.interactable = false;
                }



                // The gauge moves only within 35 units before stopMarker.
                if (trainFrontRadar.transform.position.x > stopMarker.transform.position.x - 35)
                {
                    // The gauge advances in proportion to expFloat and frame time: expFloat 10 at
                    // a deltaTime of 0.02 adds 0.004 per frame, and a negative expFloat moves it
                    // back.
                    stopPosIndicator.value += 0.02f * tr_ctrl_script.expFloat * Time.deltaTime;

					// движениие курсора на шкале
                    if (stopPosIndicator.value >= 0.42f && stopPosIndicator.value <= 0.56f)
                    {
                        // Green marks the target band from 0.42 to 0.56; on the next frame the
                        // button checks above read this colour.
                        handle.color = Color.green;
                    }
                    else
                    {
                        handle.color = Color.red;
                    }
                }
            }
        }
        // когда фронт радар(на поезде) заходит за stopMarker, все настройки возвращаются в изначальное положение
        if (trainFrontRadar.transform.position.x >= stopMarker.transform.position.x)
        {
            // Runs on every frame at or past stopMarker, so the UI restore and gauge reset repeat
            // for as long as the train stays there.
            stopProgressWindow.SetActive(false);
            toHide1.SetActive(true);
            toHide2.SetActive(true);
            sp_calc.spdValueText = sp_text_main;

            if (canChangeInf)
            {
                // The canChangeInf latch makes this step happen once per station.
                way_build.specialStationIndex += 1;
                way_build.changeInformator();
                canChangeInf = false;
            }


            // Clearing hault lets the buttons be enabled again at the next station.
            hault = false;

            if (passangersMoved)
            {
                // Clearing passangersMoved here makes the +100 bonus fire once per completed
                // boarding.
                passangersMoved = false;
                ctrl_spd_fines.currentScore += 100;
                // Any language setting other than eng gets the Russian text.
                if (PlayerPrefs.GetString("currentLang") != "eng")
                {
                    msg_create.createMessage("bonus", "Бонус за правильную остановку: +100", 0);
                }
                else
                {
                    msg_create.createMessage("bonus", "The correct stop on the station. Bonus +100", 0);
                }
            }

            // The gauge restarts at zero for the next station.
            stopPosIndicator.value = 0; 
        }
        // если закрыта кнопка, то вызывает метод для вход и выхода
        if (passangersCanMove)
        {
            // Eight steps (i from 0 to 7), each at least 1.5 s apart, so a cycle lasts about 12 s.
            if (i <= 7)
            {
                counter += 1 * Time.deltaTime;
                if (counter >= 1.5)
                {

                    // Random.Range with int bounds excludes the maximum, giving indices 0 to 7 and
                    // plusOrMinus values 0 to 2.
                    randomSelect = Random.Range(0, 8);
                    plusOrMinus = Random.Range(0, 3);
                    //выход и вход пассажиров
                    if (!pipl_station[randomSelect].activeSelf)
                    {
                        // Toggle: a visible passenger is hidden and a hidden one appears.
                        pipl_station[randomSelect].SetActive(true);
                    }
                    else
                    {
                        pipl_station[randomSelect].SetActive(false);
                    }

                    // Only the array that matches Control_angar.currentTrain is toggled; any other
                    // value toggles only the station passengers.
                    if (Control_angar.currentTrain == "81-717")
                    {
                        if (!pipl_trin_717[randomSelect].activeSelf)
                        {
                            pipl_trin_717[randomSelect].SetActive(true);
                        }
                        else
                        {
                            pipl_trin_717[randomSelect].SetActive(false);
                        }


                    }
                    if (Control_angar.currentTrain == "R143")
                    {
                        if (!pipl_train_r143[randomSelect].activeSelf)
                        {
                            pipl_train_r143[randomSelect].SetActive(true);
                        }
                        else
                        {
                            pipl_train_r143[randomSelect].SetActive(false);
                        }
                    }

                    if (Control_angar.currentTrain == "81-760")
                    {
                        if (!pipl_train_760[randomSelect].activeSelf)
                        {
                            pipl_train_760[randomSelect].SetActive(true);
                        }
                        else
                        {
                            pipl_train_760[randomSelect].SetActive(false);
                        }
                    }
                    if (Control_angar.currentTrain == "81-720")
                    {
                        if (!pipl_train_720[randomSelect].activeSelf)
                        {
                            pipl_train_720[randomSelect].SetActive(true);
                        }
                        else
                        {
                            pipl_train_720[randomSelect].SetActive(false);
                        }
                    }

                    if (Control_angar.currentTrain == "81-707")
                    {
                        if (!pipl_train_707[randomSelect].activeSelf)
                        {
                            pipl_train_707[randomSelect].SetActive(true);
                        }
                        else
                        {
                            pipl_train_707[randomSelect].SetActive(false);
                        }
                    }

                    if (Control_angar.currentTrain == "81-717.6")
                    {
                        if (!pipl_train_8p6[randomSelect].activeSelf)
                        {
                            pipl_train_8p6[randomSelect].SetActive(true);
                        }
                        else
                        {
                            pipl_train_8p6[randomSelect].SetActive(false);
                        }
                    }

                    // allPassangerCounter grows by 5 on every step, whether the roll adds or
                    // removes passengers.
                    ctrl_spd_fines.allPassangerCounter += 5;

                    if (plusOrMinus <= 1)
                    {
                        passangersCountOp += 5;
                    }
                    if (plusOrMinus > 1)
                    {
                        if (passangersCountOp > 0)
                        {
                            passangersCountOp -= 5;
                        }
                    }
                    passangerCountText.text = Mathf.Abs(passangersCountOp).ToString();
                    // Resetting the timer makes the next step wait another 1.5 s.
                    counter = 0;


                    i++;
                }
            }


            // Checked in the same frame as the eighth step, so the cycle ends at once.
            if (i > 7)
            {
				// звук
                if (!audioUnit.isPlaying)
                {
                    // The sound starts only if the source is idle, which avoids overlapping
                    // playback.
                    audioUnit.PlayOneShot(canMoveFromStation);
                }

				// сообщение 
                if (PlayerPrefs.GetString("currentLang") != "eng")
                {
                    msg_create.createMessage("info", "Теперь можно отправляться до следующей станции", 0);
                }
                else
                {
                    msg_create.createMessage("info", "Now you can go to the next station", 0);
                }

                // Re-enabling the door button lets a second press reach the lock branch of
                // passangersMover, now that passangersMoved is true.
                doorsClsButton.interactable = true;
                passangersCanMove = false;
                counter = 0;
                i = 0;
                passangersMoved = true;
            }
        }
    }
}
