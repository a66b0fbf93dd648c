/*
 * Runs a track signal that cycles between green and red on a timer, fines the train for passing it
 * on red, and drives the bottom message_creator banner as a warning. The timer counts to 70
 * seconds. From 45 seconds the light turns red unless the train is close, and at 70 it resets to
 * green. After the train passes the signal by 10 to 15 units, the signal jumps between two fixed
 * local positions. canTakeFine limits the fine to one per approach.
 */
using UnityEngine;

public class sign_control : MonoBehaviour {

	private Transform train;
	public Light greenLight;
	public Light redLight;
	private float currentTime;

	public spd_ctrl_system forFines;

	public message_creator messageCreatorScript;

	private Vector3 firstPosition;
	private Vector3 secondPosition;

	private bool canTurnRed = true;
	private bool canTakeFine = true;


	void Start () 
	{
		train = GameObject.Find ("start_position_head").transform;
		greenLight = transform.GetChild (1).GetComponent<Light> ();
		redLight = transform.GetChild (2).GetComponent<Light> ();

		firstPosition = new Vector3 (94f, -2.83f, -8.07f);
		secondPosition = new Vector3 (-61.7f, -2.83f, -8.07f);
	}
	
	void Update () 
	{
		currentTime += 1 * Time.deltaTime;

		// Turning red is blocked while the signal is at most 190 units ahead of the train, or
		// behind it, so the light does not switch right in front of the driver.
		if (transform.position.x - train.position.x <= 190f)
		{
			canTurnRed = false;
		}
		else
		{
			canTurnRed = true;
		}

		if (currentTime >= 45f && canTurnRed)
		{
			greenLight.enabled = false;
			redLight.enabled = true;
		}
		if (currentTime >= 70f)
		{
			currentTime = 0f;
			redLight.enabled = false;
			greenLight.enabled = true;
		}

		if (train.position.x - 10f > transform.position.x)
		{
			if (train.position.x - 15f < transform.position.x)
			{
				// Alternates between the two positions: if the signal is not at the second one it
				// moves there, otherwise it moves back to the first.
				if (transform.localPosition.x != secondPosition.x)
				{
					transform.localPosition = secondPosition;
				}
				else
				{
					transform.localPosition = firstPosition;
				}
			}		
		}	

		if (train.position.x < transform.position.x)
		{
			// The fine re-arms only while the train is behind the signal.
			canTakeFine = true;	
		}

		if (train.position.x > transform.position.x)
		{
			if (redLight.enabled && canTakeFine)
			{
				// The fine adds to spd_ctrl_system's shared counter and takes 50 points off its
				// score.
				forFines.allFinesCounter += 1;
				forFines.currentScore -= 50;
				if (PlayerPrefs.GetString ("currentLang") != "eng")
				{
					messageCreatorScript.createMessage ("fine", "Проезд на красный сигнал светофора. Штраф -50", 0);
				}
				else
				{
					messageCreatorScript.createMessage ("fine", "Red signal has been ignored. Fine -50", 0);
				}
				canTakeFine = false;
			}
		}

		if (train.position.x > transform.position.x - 155f)
		{
			if (train.position.x < transform.position.x)
			{
				// Within 155 units before a red signal, a bottom warning is posted only when none
				// is already showing, checked through the static flag.
				if (redLight.enabled && message_creator.currentSecMsgState == false)
				{
					if (PlayerPrefs.GetString ("currentLang") != "eng")
					{
						messageCreatorScript.createMessage ("info", "Внимание! Вереди красный сигнал светофора", 1);
					}
					else
					{
						messageCreatorScript.createMessage ("info", "Warning! Red signal is ahead", 1);
					}	
				}
			}
		}

		// A green light, or a train that has passed the signal, asks message_creator to fade the
		// bottom banner out.
		if (greenLight.enabled || train.position.x > transform.position.x)
		{
			if (message_creator.currentSecMsgState)
			{
				message_creator.hideMessageWithPic = true;
			}
		}

	}
}
