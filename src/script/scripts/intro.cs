/*
 * Runs the startup splash. It sets quality level 5 and starts loading the "float" scene in the
 * background with activation held back. It fades the logo in during the first 4 seconds, then
 * fades the logo and background out and lets the loaded scene activate.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class intro : MonoBehaviour {

	[SerializeField] private Image logoImg;
	[SerializeField] private Image background;
	[SerializeField] private AsyncOperation menuLoad;

	void Start ()
	{
		logoImg = transform.GetChild (1).GetComponent<Image>();
		background = transform.GetChild (0).GetComponent<Image>();
		QualitySettings.SetQualityLevel (5, true);
		menuLoad = SceneManager.LoadSceneAsync ("float");
		// Holding activation back keeps the new scene from replacing this one until the fade-out
		// finishes.
		menuLoad.allowSceneActivation = false;
	}

	void Update ()
	{
		if (Time.timeSinceLevelLoad <= 4)
		{
			if (logoImg.color.a <= 0.95f)
			{
				// The logo fades in at 0.95 alpha per second, reaching full opacity in about one
				// second, and is then snapped to 1.
				logoImg.color = new Color (1,1,1, logoImg.color.a + ((0.95f) * Time.deltaTime));
			}
			if (logoImg.color.a >= 0.95f)
			{
				logoImg.color = new Color (1,1,1, 1);
			}
		}
		if (Time.timeSinceLevelLoad > 4)
		{
			if (logoImg.color.a >= 0.1f)
			{
				logoImg.color = new Color (1,1,1, logoImg.color.a - 0.95f * Time.deltaTime);
			}
			// Once the logo drops below 0.1 it is zeroed and the background fades at the same
			// rate. When the background drops below 0.1 it is zeroed and the scene switch is
			// released.
			if (logoImg.color.a <= 0.1f)
			{
				logoImg.color = new Color (1,1,1, 0);
				background.color = new Color (1,1,1, background.color.a - 0.95f * Time.deltaTime);
				if (background.color.a <= 0.1f)
				{
					background.color = new Color (1,1,1, 0);
					menuLoad.allowSceneActivation = true;
				}
			}
		}
	}
}
