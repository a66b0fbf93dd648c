/*
 * Shows two fading UI banners: a top banner with a colored symbol and a line of text, and a bottom
 * banner with text and a picture. createMessage only sets the text and flags, and Update runs the
 * fades each frame. The top banner fades in to alpha 0.78, waits 10 seconds using standBy, then
 * fades out and deactivates itself. The bottom banner stays until another script sets the static
 * hideMessageWithPic. The static currentSecMsgState tells callers whether the bottom banner is
 * showing, so they can avoid posting it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class message_creator : MonoBehaviour {

	public GameObject messageWithInfoObject;
	public GameObject messageWithPictureObject;

	private Image messageWithInfo;
	private Image messageWithPicture;

	private Image currentMsgToShowImg;
	private Image messagePicImage;

	private Text infoText;
	private Text infoMessageText;

	private Text picMessageText;


	private bool showFirstMessage = false;
	private bool showSecondMessage = false;

	private bool startAutoHide = false;
	public static bool currentSecMsgState = false;

	public static bool hideMessageWithPic = false;

	private float standBy = 0;

	void Start () {
		// Child components are looked up by index. The info object's children 0 and 1 must hold
		// Text, and the picture object's child 0 must hold Text and child 1 an Image, or these
		// lookups return nothing.
		messageWithInfo = messageWithInfoObject.transform.GetComponent<Image>();
		messageWithPicture = messageWithPictureObject.transform.GetComponent<Image>();

		infoText = messageWithInfoObject.transform.GetChild(0).GetComponent<Text>();
		infoMessageText = messageWithInfoObject.transform.GetChild(1).GetComponent<Text>();
		picMessageText = messageWithPictureObject.transform.GetChild(0).GetComponent<Text>();
		messagePicImage = messageWithPictureObject.transform.GetChild(1).GetComponent<Image>();
	}

	/// <summary>
	/// An unknown msgInformation keeps the previous symbol and color. Any msgType other than 0 or 1
	/// changes nothing.
	/// </summary>
	public void createMessage (string msgInformation, string msgText, int msgType){ // типы - allert = "!", info = "i", bonus = "C+", fine = "C-" || msgType - 0 = top_message || 1 = bottom_message
		if (msgType == 0)
		{
			switch (msgInformation)
			{
			case "allert":
				infoText.text = "!";
				infoText.color = new Color32(255, 000, 000, 255);
				break;
			case "info":
				infoText.text = "i";
				infoText.color = new Color32(000, 160, 255, 255);
				break;
			case "bonus":
				infoText.text = "C+";
				infoText.color = new Color32(000, 255, 033, 255);
				break;
			case "fine":
				infoText.text = "C-";
				infoText.color = new Color32(255, 000, 000, 255);
				break;
			}
			infoMessageText.text = msgText;

			// Resetting standBy and startAutoHide restarts the 10-second hold, so a caller that
			// posts every frame keeps the top banner from fading out.
			showFirstMessage = true;
			startAutoHide = false;
			standBy = 0;
		}
			
		if (msgType == 1)
		{
			picMessageText.text = msgText;
			// The bottom banner has no hold timer and stays until hideMessageWithPic is set.
			showSecondMessage = true;

			hideMessageWithPic = false;
			currentSecMsgState = true;

		}
		
	}

	void Update () {
		if (showFirstMessage == true)
		{
			if (messageWithInfoObject.activeInHierarchy == false)
			{
				messageWithInfoObject.SetActive(true);
			}

			// The fade-in adds 0.7 alpha per second, so going from 0 to 0.78 takes about 1.1
			// seconds. The background is forced to black, and both texts follow its alpha.
			if (messageWithInfo.color.a <= 0.78f) 
			{
				messageWithInfo.color = new Color(0,0,0, (messageWithInfo.color.a + (0.7f * Time.deltaTime)));
				infoMessageText.color = new Color (infoMessageText.color.r, infoMessageText.color.g, infoMessageText.color.b, messageWithInfo.color.a);
				infoText.color = new Color (infoText.color.r, infoText.color.g, infoText.color.b, messageWithInfo.color.a);
			}

			// Past 0.78 the fade-in stops, the texts snap to full opacity and the hold timer
			// starts.
			if (messageWithInfo.color.a >= 0.78f)
			{
				startAutoHide = true;
				showFirstMessage = false;
				infoMessageText.color = new Color (infoMessageText.color.r, infoMessageText.color.g, infoMessageText.color.b, 1);
				infoText.color = new Color (infoText.color.r, infoText.color.g, infoText.color.b, 1);
			}
		}

		if (startAutoHide == true)
		{
			standBy += 1 * Time.deltaTime;
		}

		// After 10 seconds the fade-out runs every frame until alpha reaches 0. startAutoHide is
		// cleared so standBy stops growing meanwhile.
		if (standBy >= 10)
		{
			startAutoHide = false;
			if (messageWithInfo.color.a >= 0)
			{
				messageWithInfo.color = new Color(0,0,0, (messageWithInfo.color.a - (0.7f * Time.deltaTime)));
				infoMessageText.color = new Color (infoMessageText.color.r, infoMessageText.color.g, infoMessageText.color.b, messageWithInfo.color.a);
				infoText.color = new Color (infoText.color.r, infoText.color.g, infoText.color.b, messageWithInfo.color.a);
			}
			if (messageWithInfo.color.a <= 0)
			{
				messageWithInfo.color = new Color32(000,000,000,000);
				messageWithInfoObject.SetActive(false);
				infoMessageText.color = new Color (infoMessageText.color.r, infoMessageText.color.g, infoMessageText.color.b, 0);
				infoText.color = new Color (infoText.color.r, infoText.color.g, infoText.color.b, 0);
				// Resetting standBy ends this fade-out branch until the next hold completes.
				standBy = 0;
			}
		}


		if (showSecondMessage == true)
		{
			if (messageWithPictureObject.activeInHierarchy == false)
			{
				messageWithPictureObject.SetActive(true);
			}
			
			if (messageWithPicture.color.a <= 0.78f) 
			{
				messageWithPicture.color = new Color(0,0,0, (messageWithPicture.color.a + (0.7f * Time.deltaTime)));
				picMessageText.color = new Color (picMessageText.color.r, picMessageText.color.g, picMessageText.color.b, messageWithPicture.color.a);
				messagePicImage.color = new Color (messagePicImage.color.r, messagePicImage.color.g, messagePicImage.color.b, messageWithPicture.color.a);
			}
			
			// Unlike the top banner, reaching 0.78 does not clear showSecondMessage, so this
			// branch repeats every frame while the banner is shown.
			if (messageWithPicture.color.a >= 0.78f)
			{
				picMessageText.color = new Color (picMessageText.color.r, picMessageText.color.g, picMessageText.color.b, 1);
				messagePicImage.color = new Color (messagePicImage.color.r, messagePicImage.color.g, messagePicImage.color.b, 1);
			}
		}

		if (hideMessageWithPic == true)
		{
			// Clearing showSecondMessage first stops the fade-in from working against this
			// fade-out in later frames.
			showSecondMessage = false;
			if (messageWithPicture.color.a >= 0)
			{
				messageWithPicture.color = new Color(0,0,0, (messageWithPicture.color.a - (0.7f * Time.deltaTime)));
				picMessageText.color = new Color (picMessageText.color.r, picMessageText.color.g, picMessageText.color.b, messageWithPicture.color.a);
				messagePicImage.color = new Color (messagePicImage.color.r, messagePicImage.color.g, messagePicImage.color.b, messageWithPicture.color.a);
			}
			if (messageWithPicture.color.a <= 0)
			{
				picMessageText.color = new Color (picMessageText.color.r, picMessageText.color.g, picMessageText.color.b, 0);
				messagePicImage.color = new Color (messagePicImage.color.r, messagePicImage.color.g, messagePicImage.color.b, 0);
				// Clearing both statics lets callers such as sign_control post a new bottom
				// message.
				currentSecMsgState = false;
				hideMessageWithPic = false;
				messageWithPictureObject.SetActive(false);
			}
		}
	}

}
