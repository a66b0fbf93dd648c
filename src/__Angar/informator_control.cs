/*
 * Drives a two-mode message panel that records and plays back two voice clips. Start wires the
 * four buttons, prepares colour sets and, if a saved-message flag is 1, loads the clips through
 * loadFromFile. In normal mode the message buttons play the loaded clips through generalAudio. In
 * settings mode they record 5 or 10 seconds from the default microphone. Update watches the
 * microphone and the audio source every frame: it shows a countdown and locks the buttons while
 * recording, saves the clip and reloads the files once recording stops, and in normal mode enables
 * each message button only when its PlayerPrefs key exists.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

public class informator_control : MonoBehaviour
{

    public GameObject screenControl;
    public Button mainButton;
    public Button msgFirstBtn;
    public Button msgSecondBtn;
    public Button settingsBtn;
    public Text mainText;
    public Text firstBtnText;
    public Text secondBtnText;
    public Text settingsBtnText;
    public AudioSource generalAudio;

    /// <summary>
    /// Chooses the mode for the button clicks and for Update; settingsClick is the only method that
    /// changes it.
    /// </summary>
    bool settingsIsOpen = false;
    /// <summary>
    /// Set by audioWrite and cleared once the finished clip is saved, so each recording is saved
    /// exactly once.
    /// </summary>
    bool creatingClip = false;
    WWW audioLoaderFirst;
    WWW audioLoaderSecond;
    ColorBlock activeColors;
    ColorBlock normalColors;
    ColorBlock normalBtnColors;
    ColorBlock changeColors;
    AudioClip audioContainer;
    float timeBegin;
    /// <summary>
    /// The recording length in seconds, which also picks the save slot: 5 goes to "a1" and 10 goes
    /// to "a2".
    /// </summary>
    int waitingTime;

    void Start()
    {

        mainButton.onClick.AddListener(mainBtnClick);
        settingsBtn.onClick.AddListener(settingsClick);
        msgFirstBtn.onClick.AddListener(firstBtnClick);
        msgSecondBtn.onClick.AddListener(secondBtnClick);

        //-----------Settings for buttons-------------

        activeColors = mainButton.colors;
        // activeColors starts as a copy of the main button's colour block, and its three states
        // are set to one blue, so the button looks the same hovered or pressed while the screen is
        // open.
        activeColors.normalColor = new Color32(30, 115, 255, 255);
        activeColors.pressedColor = new Color32(30, 115, 255, 255);
        activeColors.highlightedColor = new Color32(30, 115, 255, 255);

        // This keeps the button's original colours so mainBtnClick can restore them when the
        // screen closes.
        normalColors = mainButton.colors;

        // normalBtnColors restores the message buttons when settings close; changeColors gets its
        // red states later in settingsClick.
        normalBtnColors = msgFirstBtn.colors;
        changeColors = msgFirstBtn.colors;

        //-------------Loading Audio, if exist--------

        if (PlayerPrefs.HasKey("haveFirstMsg") || PlayerPrefs.HasKey("haveSecondMsg"))
        {
            Debug.Log("have_one_key");
            // A key may exist with another value, so loading starts only when at least one flag is
            // exactly 1.
            if (PlayerPrefs.GetInt("haveFirstMsg") == 1 || PlayerPrefs.GetInt("haveSecondMsg") == 1)
            {
                Debug.Log("the_key_is_aproved");
                StartCoroutine(loadFromFile());
            }
        }
    }

    void mainBtnClick()
    {
        // The screen's own active state decides the toggle, so no separate open flag is needed.
        if(!screenControl.activeSelf)
        {
            screenControl.SetActive(true);
            mainButton.colors = activeColors;
        }

        else
        {
            screenControl.SetActive(false);
            mainButton.colors = normalColors;
        }
    }

    void settingsClick()
    {
        if(!settingsIsOpen)
        {
            // Red message buttons mark record mode, where pressing them overwrites a saved
            // message.
            changeColors.normalColor = Color.red;
            changeColors.pressedColor = new Color32(231, 2, 2, 255);
            changeColors.highlightedColor = new Color32(255, 0, 0, 255);

            msgFirstBtn.colors = changeColors;
            msgSecondBtn.colors = changeColors;

            if (PlayerPrefs.GetString("currentLang") != "eng")
            {
                firstBtnText.text = "Запись 1";
                secondBtnText.text = "Запись 2";
                settingsBtnText.text = "Готово";
            }

            else
            {
                firstBtnText.text = "Record 1";
                secondBtnText.text = "Record 2";
                settingsBtnText.text = "Done";
            }
            settingsIsOpen = true;
        }

        else if(settingsIsOpen)
        {
            msgFirstBtn.colors = normalBtnColors;
            msgSecondBtn.colors = normalBtnColors;

            if (PlayerPrefs.GetString("currentLang") != "eng")
            {
                firstBtnText.text = "Сообщ. 1 \n(5 sec)";
                secondBtnText.text = "Сообщ. 2 \n(10 sec)";
                settingsBtnText.text = "Настройка";
            }

            else
            {
                firstBtnText.text = "Message 1 \n(5 sec)";
                secondBtnText.text = "Message 2 \n(10 sec)";
                settingsBtnText.text = "Setting";
            }
            settingsIsOpen = false;
        }
    }

    void firstBtnClick()
    {
        if(!settingsIsOpen)
        {
            // Plays the clip decoded from the request that loadFromFile started; Update makes this
            // button interactable only when the haveFirstMsg key exists.
            generalAudio.PlayOneShot(audioLoaderFirst.GetAudioClip());
        }

        else if(settingsIsOpen)
        {
            // In record mode the first button records 5 seconds and the second records 10, and
            // that length later decides which file is written.
            audioWrite(5);
        }
    }

    void secondBtnClick()
    {
        if (!settingsIsOpen)
        {
            generalAudio.PlayOneShot(audioLoaderSecond.GetAudioClip());
        }

        else if (settingsIsOpen)
        {
            audioWrite(10);
        }
    }

    IEnumerator loadFromFile()
    {
        // Each flag set to 1 starts a local file request for its own wav file under
        // persistentDataPath.
        if(PlayerPrefs.GetInt("haveFirstMsg") == 1)
        {
            audioLoaderFirst = new WWW("file://" + Path.Combine(Application.persistentDataPath, "a1.wav"));
        }

        if(PlayerPrefs.GetInt("haveSecondMsg") == 1)
        {
            audioLoaderSecond = new WWW("file://" + Path.Combine(Application.persistentDataPath, "a2.wav"));
        }

        if(PlayerPrefs.GetInt("haveFirstMsg") == 1 || PlayerPrefs.GetInt("haveSecondMsg") == 1)
        {
            // Requests that were never started stay null and are skipped, so the loop waits only
            // for started loads, yielding one frame at a time.
            while ((audioLoaderFirst != null && !audioLoaderFirst.isDone) || (audioLoaderSecond != null && !audioLoaderSecond.isDone))
            {
                yield return null;
            }
        }

        Debug.Log(audioLoaderFirst != null && audioLoaderFirst.isDone);
    }

    void audioWrite(int writeTime)
    {
        // Recording uses the default device (null), does not loop, lasts writeTime seconds at
        // 44100 Hz, and fills the returned clip as it runs. timeBegin lets Update count down.
        audioContainer = Microphone.Start(null, false, writeTime, 44100);
        timeBegin = Time.time;
        waitingTime = writeTime;
        creatingClip = true;
    }

    void Update()
    {
        if (settingsIsOpen)
        {
            // A non-looping recording stops by itself when its clip is full, which is how the else
            // branch below notices that it has ended.
            if (Microphone.IsRecording(null))
            {
                if (PlayerPrefs.GetString("currentLang") != "eng")
                {
                    // Remaining time is timeBegin + waitingTime - Time.time, rounded by "F0".
                    // Below 9.5 it rounds to one digit, so a "0" is added in front: 7.7 seconds
                    // left shows "08", while 9.6 rounds to "10" and needs no padding.
                    if (timeBegin + waitingTime - Time.time < 9.5)
                    {
                        mainText.text = "Запись... 0" + (timeBegin + waitingTime - Time.time).ToString("F0");
                    }

                    else
                    {
                        mainText.text = "Запись... " + (timeBegin + waitingTime - Time.time).ToString("F0");
                    }
                }

                else
                {
                    if (timeBegin + waitingTime - Time.time < 9.5)
                    {
                        mainText.text = "Recording... 0" + (timeBegin + waitingTime - Time.time).ToString("F0");
                    }

                    else
                    {
                        mainText.text = "Recording... " + (timeBegin + waitingTime - Time.time).ToString("F0");
                    }

                }

                // Locking all three buttons stops a second recording or a mode switch while the
                // microphone is running.
                msgFirstBtn.interactable = false;
                msgSecondBtn.interactable = false;
                settingsBtn.interactable = false;
            }

            else
            {
                if (creatingClip)
                {
                    // The flag is cleared first, so the save below runs only on the first frame
                    // after recording stops.
                    creatingClip = false;

                    string path = string.Empty;

                    // The slot names and flags match the files and keys that loadFromFile reads.
                    switch (waitingTime)
                    {
                        case 5:
                            path = "a1"; PlayerPrefs.SetInt("haveFirstMsg", 1);
                            break;
                        case 10:
                            path = "a2"; PlayerPrefs.SetInt("haveSecondMsg", 1);
                            break;
                    }

                    SaveAudio.Save(path, audioContainer);
                    // Reloading right away lets playback use the new recording without a restart.
                    StartCoroutine(loadFromFile());
                }

                // This branch also runs every idle frame in settings mode, so the status text and
                // unlocked buttons stay in place there.
                if (PlayerPrefs.GetString("currentLang") != "eng")
                {
                    mainText.text = "Ожидание";
                }

                else
                {
                    mainText.text = "Ready";
                }     

                msgFirstBtn.interactable = true;
                msgSecondBtn.interactable = true;
                settingsBtn.interactable = true;

            }
        }

        if (!settingsIsOpen)
        {
            // While a message plays, all buttons are locked so a second message cannot overlap it.
            if (generalAudio.isPlaying)
            {
                if (PlayerPrefs.GetString("currentLang") != "eng")
                {
                    mainText.text = "Воспроизведение сообщения...";
                }

                else
                {
                    mainText.text = "Message is playing back...";
                }

                msgFirstBtn.interactable = false;
                msgSecondBtn.interactable = false;
                settingsBtn.interactable = false;

            }

            else
            {
                if (PlayerPrefs.GetString("currentLang") != "eng")
                {
                    mainText.text = "Ожидание";
                }

                else
                {
                    mainText.text = "Ready";
                }

                // Only the key's presence is checked; this class only ever sets it to 1, after a
                // recording has been saved.
                if(PlayerPrefs.HasKey("haveFirstMsg"))
                {
                    msgFirstBtn.interactable = true;
                }

                else
                {
                    msgFirstBtn.interactable = false;
                }

                if(PlayerPrefs.HasKey("haveSecondMsg"))
                {
                    msgSecondBtn.interactable = true;
                }

                else
                {
                    msgSecondBtn.interactable = false;
                }
                
                settingsBtn.interactable = true;
            }
        }
    }
}
