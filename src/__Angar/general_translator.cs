/*
 * Switches the scene's UI to English at startup. Start runs once and reads the stored
 * "currentLang" preference, and only when it equals "eng" does it overwrite the text of the
 * referenced UI Text and TextMesh objects with English strings. Any other value, or a missing key,
 * leaves the text each object already has in the scene. The fields are references set in the
 * inspector, and the English branch writes to them one after another without null checks, so one
 * unassigned reference throws there and the lines after it keep their scene text. A language
 * change made later in the same scene has no effect here until Start runs again.
 */
using UnityEngine;
using UnityEngine.UI;

public class general_translator : MonoBehaviour
{

    public Text doorsText;
    public Text headLightText;
    public Text cabLightText;
    public Text controllerText;
    public Text salonCamTextAngar;
    public Text cabCamTextAngar;
    public Text salonCamText;
    public Text cabCamText;
    public Text stationCamText;
    public Text stopPosText;
    public Text maxSpdAngar;
    public Text carsTotal;
    public Text controllerTxtAngar;
    public Text controllerPosTxt;
    public Text backButtonAngarA;
    public Text backButtonAngarB;
    public Text backButtonAngarC;
    public Text goToLineTxt;
    public Text selectedTrainAngar;
    public Text selectRouteTxt;
    public Text firstLineName;
    public Text secondLineName;
    public Text ThirdLine;
    public Text fourLine;
    public Text firstLineLevel;
    public Text SecondLineLever;
    public Text thirdLineLevel;
    public Text fourLineLevel;
    public Text firstLineStations;
    public Text secondLineStations;
    public Text thirdLineStations;
    public Text fourLineStations;
    public Text allStartBtn;
    public Text informatorText;
    public Text lineMaxSpd;
    public Text lineSpd;
    public Text passengersTxt;
    public Text scoreTxt;
    public Text compressorText;
    public Text pressureLittle;
    public Text systemText;
    public Text csText;
    public Text batteryText;
    public Text nextButtonFirst;
    public Text resultPerCent;
    public Text resultPoints5;
    public Text ExitTextWindow;
    public Text exitToMenu;
    public Text exitCancel;
    public Text exitFull;
    public Text exitFromResult;
    public Text checkBoxQual;
    public Text messageQual;
    public Text stateCompressor;
    public Text hornButton;
    public Text cameraSetText;
    public Text selectorButton;
    public Text informatorBtnText;
    public TextMesh informator;
    public TextMesh s_informator;
    public Text firstMsgBtnText;
    public Text secondMsgBtnText;
    public Text settingInfBtnText;
    public Text expressRouteTxt;
    public Text sign_InfTxt;
    public Text fLineName;
    public Text fLineStations;
    public Text fLineLevel;

    void Start()
    {
        // The test is an exact, case-sensitive string match, so "Eng" or "en" keep the scene's own
        // labels.
        if (PlayerPrefs.GetString("currentLang") == "eng")
        {
            doorsText.text = "Doors";
            // The "\n" puts the label on two lines inside the button.
            headLightText.text = "Head\nLight";
            cabLightText.text = "Cab Light";

            // The camera labels appear in two separate pairs of Text objects, the Angar pair and
            // the pair without the suffix, and both pairs get the same words.
            salonCamTextAngar.text = "Interior";
            cabCamTextAngar.text = "Cabin";

            salonCamText.text = "Interior";
            cabCamText.text = "Cabin";

            stationCamText.text = "Station";
            controllerText.text = "Controller";
            stopPosText.text = "Control of the train stop position";

            carsTotal.text = "Cars (total):";
            maxSpdAngar.text = "Max Speed:";
            controllerTxtAngar.text = "Controller:";
            controllerPosTxt.text = "positions";

            // Each of the three back buttons has its own Text object, so all three are set even
            // though the word is the same.
            backButtonAngarA.text = "back";
            backButtonAngarB.text = "back";
            backButtonAngarC.text = "back";

            goToLineTxt.text = "Start!";
            selectedTrainAngar.text = "Selected train";

            selectRouteTxt.text = "Route selector";
            // The names, levels and station counts go together by position: the first name goes
            // with firstLineLevel and firstLineStations, and so on down to the fourth.
            firstLineName.text = "Blue Line";
            secondLineName.text = "Orange Line";
            ThirdLine.text = "Green Line";
            fourLine.text = "Central Line";

            firstLineLevel.text = "Level: Easy";
            SecondLineLever.text = "Level: Medium";
            thirdLineLevel.text = "Level: Medium";
            fourLineLevel.text = "Level: Hard";

            firstLineStations.text = "Stations: 10";
            secondLineStations.text = "Stations: 9";
            thirdLineStations.text = "Stations: 7";
            fourLineStations.text = "Stations: 10";

            allStartBtn.text = "MASTER SWITCH";
            informatorText.text = "Not in service";

            lineMaxSpd.text = "Max Speed:";
            lineSpd.text = "Speed:";

            passengersTxt.text = "Passengers:";
            scoreTxt.text = "Score:";

            compressorText.text = "Air compressor";
            pressureLittle.text = "Prsr.:";

            systemText.text = "System";
            csText.text = "SRC";
            batteryText.text = "RBS";

            nextButtonFirst.text = "route";

            resultPerCent.text = "Resulting score in percentages";
            resultPoints5.text = "Resulting score in 5 points range";
            exitFromResult.text = "Back to Main Menu";

            ExitTextWindow.text = "Quit?";
            exitFull.text = "Quit";
            exitCancel.text = "Back";
            exitToMenu.text = "Go to Main Menu";

            stateCompressor.text = "State: waiting";

            hornButton.text = "Horn";
            cameraSetText.text = "<- Camera position ->";

            // The <b> and <color> tags show as formatting only if rich text is on for this Text;
            // otherwise they appear as literal characters. The escaped quotes put quotation marks
            // around the option name.
            messageQual.text = "<b><color=red>Note:</color>If your device is not supporting Dynamic Lighting System (Headlight feature is not working), you can set up \"Simple Lighting System\":  </b>";
            checkBoxQual.text = "Activate Simple Lighting System (game restart required)";

            selectorButton.text = "Select";

            // These two are 3D TextMesh objects rather than UI Text, and both get the same phrase.
            informator.text = "Not in Service";
            s_informator.text = "Not in Service";

            informatorBtnText.text = "Inf. system";
            // The "\n" moves the duration onto a second line of the button; informator_control
            // writes the same strings when its settings mode closes.
            firstMsgBtnText.text = "Message 1 \n(5 sec)";
            secondMsgBtnText.text = "Message 2 \n(10 sec)";
            settingInfBtnText.text = "Setting";

            expressRouteTxt.text = "This is the express train. Pass this station without stopping.";
            sign_InfTxt.text = "Next signal status";

            // The fifth line uses its own f-prefixed fields rather than the numbered sets above,
            // and its station text is kept exactly as written.
            fLineName.text = "Purple Line (Express)";
            fLineStations.text = "Stations: 11 (17)";
            fLineLevel.text = "Level: Hard";
        }

    }

}
