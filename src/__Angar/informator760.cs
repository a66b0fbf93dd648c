/*
 * Writes a name to two TextMesh displays in Start, chosen by ctrl_angar.lineIndex. The Russian set
 * is used unless "currentLang" equals "eng", in which case the English set is used. Only indices 1
 * to 5 are handled, and any other value leaves both displays unchanged. Because this runs once in
 * Start, lineIndex must already be set when the scene starts, and a later change is not shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class informator760 : MonoBehaviour
{

    public TextMesh GenText;
    public TextMesh secondText;
    public Control_angar ctrl_angar;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetString("currentLang") != "eng")
        {
            // For example, lineIndex 3 writes "Аэропорт" to both displays.
            switch (ctrl_angar.lineIndex)
            {
                case 1:
                    GenText.text = "Западная";
                    secondText.text = "Западная";
                    break;

                case 2:
                    GenText.text = "Электроцентраль";
                    secondText.text = "Электроцентраль";
                    break;

                case 3:
                    GenText.text = "Аэропорт";
                    secondText.text = "Аэропорт";
                    break;

                case 4:
                    GenText.text = "Центральный Парк";
                    secondText.text = "Центральный Парк";
                    break;

                // Index 5 takes the name used for index 1 and adds an express marker to it.
                case 5:
                    GenText.text = "Западная (Экспресс)";
                    secondText.text = "Западная (Экспресс)";
                    break;
            }
        }

        else
        {
            // The English branch keeps the same index order as the Russian one, so index 3 becomes
            // "Airport".
            switch (ctrl_angar.lineIndex)
            {
                case 1:
                    GenText.text = "West Street";
                    secondText.text = "West Street";
                    break;

                case 2:
                    GenText.text = "Power Plant";
                    secondText.text = "Power Plant";
                    break;

                case 3:
                    GenText.text = "Airport";
                    secondText.text = "Airport";
                    break;

                case 4:
                    GenText.text = "Central Park";
                    secondText.text = "Central Park";
                    break;

                case 5:
                    GenText.text = "West Street (EXP)";
                    secondText.text = "West Street (EXP)";
                    break;
            }
        }
    }
}
