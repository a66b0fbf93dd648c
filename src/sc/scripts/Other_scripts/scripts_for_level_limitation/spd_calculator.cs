/*
 * Converts train_controller's expFloat into km/h according to the train model in
 * Control_angar.currentTrain. It writes the value to a UI label and three cab displays, and
 * exposes it in result_w for spd_ctrl_system.
 */
using UnityEngine;
using UnityEngine.UI;

public class spd_calculator : MonoBehaviour {

	public Text spdValueText;
	public TextMesh cabText;
	public TextMesh cabTextSecond;
	public TextMesh cabTextThird;

	public Transform trainBody;
	public train_controller trs_control;

	private Vector3 startDistanse;
	private float calculatedSpeed;
	public float result_w;

	private float counter;

	void Start () 
	{
		startDistanse = trainBody.position;
	}
	
	void Update () 
	{
		if (Control_angar.currentTrain != "81-720" && Control_angar.currentTrain != "R143")
		{
			// For default models the speed is expFloat / 16.5 * 100, capped at 90. For example,
			// expFloat 8.25 gives 50.
			calculatedSpeed = ((trs_control.expFloat / 16.5f) * 100);
			if (calculatedSpeed >= 90f)
			{
				calculatedSpeed = 90f;
			}
		}

		if (Control_angar.currentTrain == "81-720")
		{
			// "81-720" uses a divisor of 15 and has no cap.
			calculatedSpeed = ((trs_control.expFloat / 15f) * 100);
		}

		if (Control_angar.currentTrain == "R143")
		{
			// "R143" uses the default scale but is capped at 89.
			calculatedSpeed = ((trs_control.expFloat / 16.5f) * 100);
			if (calculatedSpeed >= 89f)
			{
				calculatedSpeed = 89f;
			}
		}

		spdValueText.text = calculatedSpeed.ToString ("F0") + " km/h";

		cabText.text = calculatedSpeed.ToString ("F0");
		cabTextSecond.text = calculatedSpeed.ToString ("F0");
		cabTextThird.text = calculatedSpeed.ToString ("F0");

		// Below 9.5 the rounded value has one digit, so the cab displays are padded to two digits;
		// 7 becomes "07".
		if (calculatedSpeed < 9.5f)
		{
			cabText.text = "0" + cabText.text;
			cabTextSecond.text = "0" + cabTextSecond.text;
			cabTextThird.text = "0" + cabTextThird.text;
		}

		result_w = calculatedSpeed;
	}
}
