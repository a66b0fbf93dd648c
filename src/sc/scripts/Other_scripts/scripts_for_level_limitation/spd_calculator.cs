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
	private float calculatedWay;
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
			calculatedWay = ((trs_control.expFloat / 16.5f) * 100);
			if (calculatedWay >= 90f)
			{
				calculatedWay = 90f;
			}
		}

		if (Control_angar.currentTrain == "81-720")
		{
			calculatedWay = ((trs_control.expFloat / 15f) * 100);
		}

		if (Control_angar.currentTrain == "R143")
		{
			calculatedWay = ((trs_control.expFloat / 16.5f) * 100);
			if (calculatedWay >= 89f)
			{
				calculatedWay = 89f;
			}
		}

		spdValueText.text = calculatedWay.ToString ("F0") + " km/h";

		cabText.text = calculatedWay.ToString ("F0");
		cabTextSecond.text = calculatedWay.ToString ("F0");
		cabTextThird.text = calculatedWay.ToString ("F0");

		if (calculatedWay < 9.5f)
		{
			cabText.text = "0" + cabText.text;
			cabTextSecond.text = "0" + cabTextSecond.text;
			cabTextThird.text = "0" + cabTextThird.text;
		}

		result_w = calculatedWay;
	}
}
