/*
 * Scrolls the attached Text to the left at 50 units per second. Once its x passes minus half its
 * width, it snaps to local x 0 and shows timeScript.currentTime for 7 seconds, then returns to the
 * saved start position with the saved text and scrolls again. Other code must call updateLastText
 * after changing the text, or the old message comes back after the clock pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class information_bar : MonoBehaviour
{

    RectTransform mainText;
    Vector3 startPosition;
    public Text textForm;
    public Canvas canva;
    public time timeScript;
    float counter;
    string prevText;
    bool canGo = true;

    void Start()
    {
        mainText = GetComponent<RectTransform>();
        // This replaces any Text assigned in the inspector with the component on this object.
        textForm = GetComponent<Text>();

        prevText = textForm.text;
        startPosition = mainText.position;
    }

    public void updateLastText()
    {
        prevText = textForm.text;
    }

    void Update()
    {
        if (canGo)
        {
            mainText.position = new Vector3(mainText.position.x - 50 * Time.deltaTime, mainText.position.y, mainText.position.z);
        }

        if (mainText.position.x <= -mainText.rect.width / 2)
        {
            canGo = false;
            mainText.localPosition = new Vector3(0, mainText.localPosition.y, mainText.localPosition.z);
        }

        if (!canGo)
        {
            // The clock string is read again every frame of the pause, so the time shown stays
            // current.
            textForm.text = timeScript.currentTime;
            counter += 1 * Time.deltaTime;

            if(counter >= 7)
            {
                counter = 0;
                mainText.position = startPosition;
                textForm.text = prevText;
                canGo = true;
            }
        }
    }
}
