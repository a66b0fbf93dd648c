/*
 * Sets a speed limit from where frontRadar's x lies among marker transforms, compares
 * spd_calculator's result_w to it, and scores the driver. The limit is 35 in the turn-back and
 * tunnel-turn zones, 50 in the station and 90 elsewhere. Later checks in Update override earlier
 * ones in the same frame, so their order decides the limit. One km/h over the limit gives a
 * warning and sets wasNotClear. Five over beeps, turns cs_img red and drains currentScore, which
 * sign_control also reduces.
 */
using UnityEngine;
using UnityEngine.UI;

public class spd_ctrl_system : MonoBehaviour {

	public Transform oborotStart;
	public Transform oborotEnd;


	public Transform stationStart;
	public Transform stationEnd;

	public Transform frontRadar;

	public Transform tunnelTurnStartLimit;
	public Transform tunnelTurnEndLimit;

	public Transform tunnelStrStart;

	public AudioSource audioUnit;

	public message_creator msg_create;


	/// <summary>
	/// sign_control adds its red-signal fines to these public fields.
	/// </summary>
	public int allFinesCounter;
	public int allPassangerCounter;
	
	public float currentScore;
	public Text maxSpdText;
	public Text spd_text;
	public Text scoreText;


	public spd_calculator spd_script;

	public AudioClip beep;

	/// <summary>
	/// Current limit in km/h; it stays 100 until some zone sets it.
	/// </summary>
	private float maxSpd = 100;

	/// <summary>
	/// False inside the turn-back or tunnel-turn zones. It blocks the gated 90 and station 50
	/// assignments below, and becomes true again only once x reaches oborotEnd plus 5.
	/// </summary>
	private bool notLimited = true;

	public Image cs_img;

	private bool wasNotClear;

	private bool onceDoIt = false;

	void Start () 
	{

	}

	void Update () 
	{
		// Inside the 70 units before the station a warning is posted every frame, which keeps
		// restarting the top banner's hold timer.
		if (frontRadar.position.x > (stationStart.position.x - 70f))
		{
			if (frontRadar.position.x < stationStart.position.x)
			{
				if (PlayerPrefs.GetString ("currentLang") != "eng")
				{
					msg_create.createMessage ("allert", "Внимание: впереди ограничение скорости до 50 км/час", 0);
				}
				else
				{
					msg_create.createMessage ("allert", "Warning: Speed limit is ahead (50 km/h)", 0);
				}
			}
		}

		if (frontRadar.position.x > (tunnelTurnStartLimit.position.x - 50f))
		{
			if (frontRadar.position.x < tunnelTurnStartLimit.position.x)
			{
				if (PlayerPrefs.GetString ("currentLang") != "eng")
				{
					msg_create.createMessage ("allert", "Внимание: опасный участок. Впереди ограничение скорости до 35 км/час", 0);
				}
				else
				{
					msg_create.createMessage ("allert", "Warning: dangerous part of route. Speed limit 35 km/h", 0);
				}
			}
		}

		// Turn-back zone, between oborotStart and oborotEnd inclusive.
		if (frontRadar.position.x >= oborotStart.position.x)
		{
			if (frontRadar.position.x <= oborotEnd.position.x)
			{
				notLimited = false;
				maxSpdText.text = "35 km/h";
				maxSpd = 35;
			}
		}

		if (frontRadar.position.x >= oborotEnd.position.x + 5f)
		{
			notLimited = true;
		}


		if (frontRadar.position.x >= tunnelTurnStartLimit.position.x)
		{
			if (frontRadar.position.x <= tunnelTurnEndLimit.position.x)
			{
				notLimited = false;
				maxSpdText.text = "35 km/h";
				maxSpd = 35;
			}
		}

		if (frontRadar.position.x >= tunnelTurnEndLimit.position.x)
		{
			if (frontRadar.position.x < stationStart.position.x)
			{
				if (notLimited)
				{
					notLimited = true;
					maxSpdText.text = "90 km/h";
					maxSpd = 90;
				}
			}
		}

		if (frontRadar.position.x >= oborotEnd.position.x)
		{
			if (frontRadar.position.x <= stationStart.position.x)
			{
				if (notLimited)
				{
					maxSpdText.text = "90 km/h";
					maxSpd = 90;
				}
			}
		}

		// This 90 assignment ignores notLimited and runs after the 35 assignments, so it wins
		// wherever both conditions hold.
		if ((frontRadar.position.x >= stationEnd.position.x && frontRadar.position.x <= tunnelStrStart.position.x) || frontRadar.position.x <= tunnelTurnStartLimit.position.x) 
		{
			maxSpdText.text = "90 km/h";
			maxSpd = 90;
		}
		
		if (frontRadar.position.x >= stationStart.position.x)
		{
			if (notLimited)
			{
				if (frontRadar.position.x < stationEnd.position.x)
				{
					maxSpdText.text = "50 km/h";
					maxSpd = 50;
				}
			}
		}
		
		// Also ignores notLimited: from stationEnd up to tunnelTurnStartLimit the limit is 90.
		if (frontRadar.position.x >= stationEnd.position.x)
		{
			if (frontRadar.position.x <= tunnelTurnStartLimit.position.x)
			{
				maxSpdText.text = "90 km/h";
				maxSpd = 90;
			}
		}

		// Under a limit of 50, a speed of 51 posts this warning, and 55 also triggers the fine
		// below.
		if (spd_script.result_w >= (maxSpd + 1))
		{
			if (PlayerPrefs.GetString ("currentLang") != "eng")
			{
				msg_create.createMessage ("allert", "Скорость на этом участке должна быть ниже. Снизьте скорость", 0);
			}
			else
			{
				msg_create.createMessage ("allert", "Overspeed. Please keep train speed under control", 0);
			}
			spd_text.color = Color.red;
			wasNotClear = true;
		}

		// Coming back to the limit after an overspeed counts one fine, stops the beep and resets
		// the colors. It runs once per episode because wasNotClear is cleared here.
		if (spd_script.result_w <= maxSpd && wasNotClear)
		{
			wasNotClear = false;
			allFinesCounter += 1;
			audioUnit.Stop ();
			cs_img.color = Color.green;
			spd_text.color = Color.white;
			if (PlayerPrefs.GetString ("currentLang") != "eng")
			{
				msg_create.createMessage ("info", "Теперь скорость в допустимых пределах...", 0);
			}
			else
			{
				msg_create.createMessage ("info", "Now the train speed is OK...", 0);
			}
		}

		if (spd_script.result_w >= (maxSpd + 5f))
		{
			// A new beep starts only when nothing is playing, so beeps follow one another instead
			// of stacking.
			if (!audioUnit.isPlaying)
			{
				audioUnit.PlayOneShot (beep);
			}
			if (PlayerPrefs.GetString ("currentLang") != "eng")
			{
				msg_create.createMessage ("fine", "Скорость превышена. Снизьте скорость. Штраф 1 балл/сек", 0);
			}
			else
			{
				msg_create.createMessage ("fine", "Overspeed. Slow down! Fine 1 point/sec", 0);
			}
			cs_img.color = Color.red;
			// Scaled by frame time, the drain is one point per second; 3 seconds at 55 under a 50
			// limit costs 3 points.
			currentScore -= 1f * Time.deltaTime;
		}

		scoreText.text = currentScore.ToString ("F0");
	}
}
