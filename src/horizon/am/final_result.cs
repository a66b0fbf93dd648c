/*
 * Ends a run once the train's front marker passes a fixed point on the x axis. On the first such
 * frame it locks the controller at "T3" and fills the result texts in Russian or English. It then
 * turns the final score into a percentage and a 1 to 5 grade, colours them, and stores an unlock
 * flag in PlayerPrefs for a passing grade. On later frames, once sp_calc.result_w drops to zero or
 * below, it opens the result window and fades in its background.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class final_result : MonoBehaviour {

	//скрипт финальной сессии

	public Transform overPoint, oborot, trainFrontRadar;
	public Text allFines, allPassanger, perCentText, ballText, lineName, message, controllerVal, controllerUpText, resultScore, resultScoreMain;
	public Button toMenu, controlleX, controllerT;
	public GameObject resultWindow, settingsButton;
	public Control_angar ctrl_angar;
	public message_creator msg_create;
	public spd_ctrl_system fines_control;
	public spd_calculator sp_calc;
	public GameObject compressor, system;
	float perCentResult;
	int stationsCount; //количество станций

	/// <summary>
	/// Starts false and is set at the end of the first pass, so the results are computed only once
	/// per scene load.
	/// </summary>
	bool once;
	public Image background;

	void Start () {
		toMenu.onClick.AddListener (exitToMenu);
	}

	void exitToMenu () {
		SceneManager.LoadScene ("Out");
	}

	void Update () {
		// Only x is compared, so the track section must run along the x axis with overPoint ahead
		// in +x.
		if (trainFrontRadar.position.x >= overPoint.position.x) {
			if (once == false) {
				settingsButton.SetActive (false);
				if (PlayerPrefs.GetString ("currentLang") != "eng") {
					msg_create.createMessage ("allert", "Автоторможение...", 0);
				} else {
					msg_create.createMessage ("allert", "Automatic brake is active...", 0);
				}
				// Locking both controller buttons and pinning the static controllerPosition to
				// "T3" keeps the player from changing it. controllerVal shows the same value in
				// red.
				controlleX.interactable = false;
				controllerT.interactable = false;
				train_controller.controllerPosition = "T3";
				controllerVal.text = "T3";
				controllerVal.color = Color.red;
				controllerUpText.color = Color.red;
				if (PlayerPrefs.GetString ("currentLang") != "eng") {
					controllerUpText.text = "Блокировка вкл.";
					allFines.text = "Всего штрафов: " + fines_control.allFinesCounter.ToString ();
					allPassanger.text = "Перевезено пассажиров: " + fines_control.allPassangerCounter.ToString ();
					resultScore.text = "Итоговый счет: " + resultScoreMain.text;
					// lineIndex selects both the displayed name and stationsCount, and
					// stationsCount sets the maximum score. An index outside 1 to 5 leaves
					// stationsCount at 0.
					switch (ctrl_angar.lineIndex) {
					case 1:
						lineName.text = "Цветочная Линия";
						stationsCount = 10;
						break;
					case 2:
						lineName.text = "Западная Линия";
						stationsCount = 9;
						break;
					case 3:
						lineName.text = "Вишневая Линия";
						stationsCount = 7;
						break;
					case 4:
						lineName.text = "Центральная Линия";
						stationsCount = 10;
						break;
					case 5:
						lineName.text = "Яблочная станция";
						stationsCount = 11;
						break;
					}
				} else {
					// The English branch uses the same station count for each index, so the grade
					// does not depend on language.
					switch (ctrl_angar.lineIndex) {
					case 1:
						lineName.text = "Blue Line";
						stationsCount = 10;
						break;
					case 2:
						lineName.text = "Orange Line";
						stationsCount = 9;
						break;
					case 3:
						lineName.text = "Green Line";
						stationsCount = 7;
						break;
					case 4:
						lineName.text = "Central Line";
						stationsCount = 10;
						break;
					case 5:
						lineName.text = "Purple Line";
						stationsCount = 11;
						break;
					}
					controllerUpText.text = "Blocked";
					allFines.text = "Total fines: " + fines_control.allFinesCounter.ToString ();
					allPassanger.text = "Total passengers transported: " + fines_control.allPassangerCounter.ToString ();
					resultScore.text = "Final Score: " + resultScoreMain.text;
				}
				// int.Parse throws if the displayed score text is not a whole number, for example
				// when it is empty. The value is widened to float so the division below is not
				// integer division.
				float mainVal = int.Parse (resultScoreMain.text);

				// This equals mainVal / stationsCount. For example, 850 points on line index 1 (10
				// stations) gives 850 / 1000 * 100 = 85%.
				perCentResult = (mainVal / (100.0f * stationsCount)) * 100.0f;
				Debug.LogError (stationsCount);
				perCentText.text = perCentResult.ToString ("F0") + "%";
				// Every 20% is one grade point. 85% gives 4.25, which "F0" prints as "4". 91%
				// gives 4.55 and is raised to 5. Anything at or below 20%, including a negative
				// score, becomes 1.
				float ballResult = perCentResult / 20.0f;
				if (ballResult >= 4.55f)
					ballResult = 5.0f; 
				if (ballResult <= 1.0f)
					ballResult = 1.0f;
				// For finite values the clamps leave ballText as one of "1" to "5", which are the
				// labels the switches below expect.
				ballText.text = ballResult.ToString ("F0");
				if (ballText.text == "0")
					ballText.text = "1";
				// Routes with lineIndex other than 5 get a message tied to unlocking. Index 5 gets
				// a fixed message and only colours the grade.
				if (ctrl_angar.lineIndex != 5) {
					if (PlayerPrefs.GetString ("currentLang") != "eng") {
						switch (ballText.text) {
						case "1":
							ballText.color = Color.red;
							perCentText.color = Color.red;
							message.text = "Очень плохо. Маршрут нужно пройти на оценку 4 или 5, чтобы открыть следующую линию...";
							break;
						case "2":
							ballText.color = Color.red;
							perCentText.color = Color.red;
							message.text = "Плохо. Маршрут нужно пройти на оценку 4 или 5, чтобы открыть следующую линию...";
							break;
						
						case "3":
							ballText.color = Color.yellow;
							perCentText.color = Color.yellow;
							message.text = "Приемлемо. Но не достаточно. Маршрут нужно пройти на оценку 4 или 5, чтобы открыть следующую линию...";
							break;
						
						case "4":
							ballText.color = Color.green;
							perCentText.color = Color.green;
							// lineIndex 4 is treated as the last route in the unlock chain, so it
							// gets a completion message instead of the next-route one.
							if (ctrl_angar.lineIndex != 4) {
								message.text = "Хорошо. Следующая линия доступна для прохождения. Удачи!";
							} else {
								message.text = "Хорошо. Поздравляем! Вы успешно прошли последний маршрут";
							}
							break;
						
						case "5":
							ballText.color = Color.green;
							perCentText.color = Color.green;
							if (ctrl_angar.lineIndex != 4) {
								message.text = "Очень хорошо. Следующая линия доступна для прохождения. Удачи!";
							} else {
								message.text = "Хорошо. Поздравляем! Вы успешно прошли последний маршрут";
							}
							break;
						}
					} else {
						switch (ballText.text) {
						case "1":
							ballText.color = Color.red;
							perCentText.color = Color.red;
							message.text = "Very bad. You must run this route again and take 4 or 5 (1-5 range) points to open next route...";
							break;
						case "2":
							ballText.color = Color.red;
							perCentText.color = Color.red;
							message.text = "Bad. You must run this route again and take 4 or 5 (1-5 range) points to open next route...";
							break;
						
						case "3":
							ballText.color = Color.yellow;
							perCentText.color = Color.yellow;
							message.text = "Acceptable. But You must run this route again and take 4 or 5 (1-5 range) points to open next route";
							break;
						
						case "4":
							ballText.color = Color.green;
							perCentText.color = Color.green;
							if (ctrl_angar.lineIndex != 4) {
								message.text = "Good. The next route is opened! Good Luck!";
							} else {
								message.text = "Good. Congratulations! The last route is successfully completed";
							}
							break;
						
						case "5":
							ballText.color = Color.green;
							perCentText.color = Color.green;
							if (ctrl_angar.lineIndex != 4) {
								message.text = "Very good. The next route is opened! Good Luck!";
							} else {
								message.text = "Very good. Congratulations! The last route is successfully completed";
							}
							break;
						}
					}
				} else {
					if (PlayerPrefs.GetString ("currentLang") != "eng") {
						message.text = "Маршрут пройден. Полученная оценка не влияет на доступ к остальным маршрутам";
						switch (ballText.text) {
						case "1":
							ballText.color = Color.red;
							perCentText.color = Color.red;
							break;
						case "2":
							ballText.color = Color.red;
							perCentText.color = Color.red;
							break;
						
						case "3":
							ballText.color = Color.yellow;
							perCentText.color = Color.yellow;
							break;
						
						case "4":
							ballText.color = Color.green;
							perCentText.color = Color.green;
							break;
						
						case "5":
							ballText.color = Color.green;
							perCentText.color = Color.green;
							break;
						}
					} else {
						message.text = "The route is completed. The final score is not affect other routes in the game campaign";
						switch (ballText.text) {
						case "1":
							ballText.color = Color.red;
							perCentText.color = Color.red;
							break;
						case "2":
							ballText.color = Color.red;
							perCentText.color = Color.red;
							break;
						
						case "3":
							ballText.color = Color.yellow;
							perCentText.color = Color.yellow;
							break;
						
						case "4":
							ballText.color = Color.green;
							perCentText.color = Color.green;
							break;
						
						case "5":
							ballText.color = Color.green;
							perCentText.color = Color.green;
							break;
						}
					}
				}
				// The green colour set above doubles as the pass mark, meaning grades 4 and 5.
				// Indices 1 to 3 each set the next route's flag. Index 4 and any other index,
				// including 5, set nothing.
				if (ballText.color == Color.green) {
					switch (ctrl_angar.lineIndex) {
					case 1:
						PlayerPrefs.SetInt ("secondLevelAprove", 1);
						break;
					case 2:
						PlayerPrefs.SetInt ("thirdLevelAprove", 1);
						break;
					case 3:
						PlayerPrefs.SetInt ("fourLevelAprove", 1);
						break;
					case 4:
						break;
					}
				}
				once = true;
			}
			// This runs on every frame past overPoint, not only once. result_w at or below zero is
			// what opens the window.
			if (sp_calc.result_w <= 0f) {
				// The activeSelf check makes the window opening and the deactivation of compressor
				// and system happen a single time.
				if (!resultWindow.activeSelf) {
					resultWindow.SetActive (true);
					compressor.SetActive(false);
					system.SetActive(false);
				}
				// Alpha rises by 0.1 per second, so a fully transparent background takes about ten
				// seconds to reach 1. The check stops the fade once alpha passes 1, possibly after
				// a small overshoot.
				if (background.color.a <= 1.0f) {
					background.color = new Color (background.color.r, background.color.g, background.color.b, background.color.a + (0.1f * Time.deltaTime));
				}
			}
		}
	}
}
