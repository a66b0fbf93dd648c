/*
 * Lets the player shift the cab camera sideways. Clicking this object's Button shows or hides the
 * slider. Each slider change sets the camera's local x to its first-seen x plus the slider value.
 * The camera is picked by Control_angar.currentTrain on the first change and kept after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class camera_position : MonoBehaviour
{
    // the cab camera position setup: the setup button opens and closes the slider, the slider moves the cab camera sideways
    public int essent;
    public GameObject sliderObj;
    public Text setupButtonText;
    public Image setupButtonImage;
    private Transform cabCamera;
    private float startX;

    void Start()
    {
        GetComponent<Button>().onClick.AddListener(setupClick);
        sliderObj.GetComponent<Slider>().onValueChanged.AddListener(sliderChange);
    }

    void setupClick()
    {
        // An essent of 0 means the slider is hidden; each click flips it between 0 and 1.
        if (essent == 0)
        {
            sliderObj.SetActive(true);
            setupButtonText.enabled = true;
            setupButtonImage.enabled = false;
            essent = 1;
        }
        else
        {
            sliderObj.SetActive(false);
            setupButtonText.enabled = false;
            setupButtonImage.enabled = true;
            essent = 0;
        }
    }

    void sliderChange(float value)
    {
        if (cabCamera == null)
        {
            if (Control_angar.currentTrain == "81-717")
                cabCamera = GameObject.Find("cab_cam_717").transform;
            if (Control_angar.currentTrain == "R143")
                cabCamera = GameObject.Find("cab_cam_r143").transform;
            if (Control_angar.currentTrain == "81-760")
                cabCamera = GameObject.Find("cab_cam_762").transform;
            if (Control_angar.currentTrain == "81-720")
                cabCamera = GameObject.Find("cab_cam_722").transform;
            if (Control_angar.currentTrain == "81-707")
                cabCamera = GameObject.Find("cab_cam_ez").transform;
            if (Control_angar.currentTrain == "81-717.6")
                cabCamera = GameObject.Find("cab_cam_8p6").transform;
            startX = cabCamera.localPosition.x;
        }
        // The offset is taken from startX rather than added up: with startX 1.2, values 0.3 then
        // 0.1 give x 1.5 then 1.3.
        cabCamera.localPosition = new Vector3(startX + value, cabCamera.localPosition.y, cabCamera.localPosition.z);
    }
}
