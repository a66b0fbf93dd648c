using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// Starts a fresh game at a scene through the host's scenes and runs the host's commands.
public static class Game
{
    /// <summary>
    /// Statics and PlayerPrefs outlive a scene, so each one a test or scene can change is reset
    /// here. Otherwise state left by an earlier test would leak into this one.
    /// </summary>
    public static void Start(string scene)
    {
        PlayerPrefs.DeleteAll();
        Application.quitRequested = false;
        Control_angar.currentTrain = "81-717";
        train_controller.controllerPosition = "N";
        message_creator.currentSecMsgState = false;
        message_creator.hideMessageWithPic = false;
        compl_camera_ctrl.pointerHeld = false;
        // Set before Load so that this load, and every later scene change, builds through
        // Scenes.Build.
        SceneManager.sceneBuilder = Scenes.Build;
        SceneManager.Load(scene);
    }

    /// <summary>
    /// All commands write to one writer, so the result holds every command's output in order. This
    /// includes reports such as "is not interactable". With no commands it returns an empty string.
    /// </summary>
    public static string Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        foreach (string command in commands)
            Commands.Run(command, output);
        return output.ToString();
    }

    public static string Scene { get { return SceneManager.active.name; } }

    /// <summary>
    /// GameObject.Find returns null for an inactive or missing object, so this throws instead of
    /// returning null; use GameObject.Find directly to assert absence.
    /// </summary>
    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
}

public static class Line
{
    // The hangar with English chosen, before its first frame.
    public static void Hangar()
    {
        Game.Start("general");
        // Set after Game.Start, because its DeleteAll would erase it.
        PlayerPrefs.SetString("currentLang", "eng");
    }

    // From the hangar: picks the route and goes to the line with the current train.
    public static void To(int route, params string[] hangarCommands)
    {
        // Lets the hangar run its first frames before any of its buttons are clicked.
        Game.Run("wait 0.1");
        Game.Run(hangarCommands);
        // The one-second wait lets the route panel open before a route is clicked.
        Game.Run("click selector_btn", "wait 1", "click route_" + route, "click start", "wait 4");
    }

    /// <summary>
    /// Always starts from a fresh hangar; hangarCommands run there first, e.g. "click nxtBtn" twice
    /// to pick the third train.
    /// </summary>
    public static void Go(int route, params string[] hangarCommands)
    {
        Hangar();
        To(route, hangarCommands);
    }

    // The master switch and the start-up until "ready".
    public static void StartUp()
    {
        // MasterSwitchRunsTheStartUpUntilReady reaches "ready" after 1 + 3 + 11 = 15 s, which
        // matches this wait.
        Game.Run("click start_button", "wait 15");
    }

    public static float RadarX { get { return GameObject.Find("trainFrontRadar").transform.position.x; } }

    public static train_controller Train { get { return GameObject.Find("start_position_head").GetComponent<train_controller>(); } }

    public static string Text(string name) { return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text; }

    // The speed text being shown: the main one, or the stop window's near the stop marker.
    public static string Speed { get { return GameObject.Find("spd_calculator").GetComponent<spd_calculator>().spdValueText.text; } }

    // The top message's text, also while the message is hidden.
    public static string Message { get { return GameObject.Find("Control_angar").transform.Find("messageWithInfoObject").Find("infoMessageText").GetComponent<UnityEngine.UI.Text>().text; } }

    // Clicks the controller up or down to the position (T3 .. X3).
    public static void Controller(string position)
    {
        // Ordered from full brake to full power; both the current and the target position must be
        // in this list. From "N" (index 3) to "X3" (index 6) this clicks up three times.
        string[] positions = { "T3", "T2", "T1", "N", "X1", "X2", "X3" };
        int from = System.Array.IndexOf(positions, train_controller.controllerPosition);
        int to = System.Array.IndexOf(positions, position);
        for (; from < to; from++)
            Game.Run("click controllerUp");
        for (; from > to; from--)
            Game.Run("click controllerDown");
    }

    // Runs frames until the condition holds, at most the given seconds of game time.
    public static void Until(System.Func<bool> condition, float seconds)
    {
        // The frame budget is seconds / deltaTime, e.g. 300 s at 0.02 gives 15000 frames. The
        // final assert fails the test when the budget runs out first.
        for (int frame = 0; frame < seconds / Time.deltaTime && !condition(); frame++)
            Game.Run("wait 0.02");
        Xunit.Assert.True(condition());
    }

    // Full power, then the brake in time to stop with the front of the train at x.
    public static void StopAt(float x)
    {
        Controller("X3");
        // The brake starts when RadarX plus expFloat² / 1.6 + expFloat · 0.04 reaches x. At
        // expFloat 20 that is 250 + 0.8 = 250.8 before x.
        Until(() => RadarX + Train.expFloat * Train.expFloat / 1.6f + Train.expFloat * 0.04f >= x, 300);
        Controller("T3");
        // Returns to N only once expFloat is 0 or below.
        Until(() => Train.expFloat <= 0, 60);
        Controller("N");
    }
}
