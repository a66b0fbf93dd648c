/*
 * While frontRadar is at or behind the signal, shows the state of sign_control's lights on a label
 * and a colored image, with the distance appended. Once past the signal, it shows a waiting text
 * in the chosen language on black.
 */
using UnityEngine;
using UnityEngine.UI;

public class signal_state : MonoBehaviour {

	public Text mainText;
	public Image mainImage;
	public sign_control ControlScript;

	public Transform signal_; 
	public Transform frontRadar;

	void Start () 
	{

	}
	
	void Update () 
	{
		if (frontRadar.position.x <= signal_.position.x)
		{
			if (PlayerPrefs.GetString ("currentLang") != "eng")
			{

				// Any state other than a lit green light is shown as red.
				if (ControlScript.greenLight.enabled)
				{
					mainText.text = "Зеленый";
					mainImage.color = new Color32(000, 159, 041, 255);
				}
				else
				{
					mainText.text = "Красный";
					mainImage.color = new Color32(255, 000, 000, 255);
				}
			}
			else if (ControlScript.greenLight.enabled)
			{
				mainText.text = "Green";
				mainImage.color = new Color32(000, 159, 041, 255);
			}
			else
			{
				mainText.text = "Red";
				mainImage.color = new Color32(255, 000, 000, 255);
			}
			// Uses the straight 3D distance with no decimals, for example " (123 m)".
			mainText.text += " (" + Vector3.Distance(frontRadar.position, signal_.position).ToString("F0") + " m)";
		}
		else
		{
			if (PlayerPrefs.GetString ("currentLang") != "eng")
			{
				mainText.text = "Запр. сост.";
			}
			else
			{
				mainText.text = "Connection...";
			}
			mainImage.color = new Color32 (0, 0, 0, 255);
		}
	}
}
