using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// Starts a fresh game at a scene through the host's scenes and runs the host's commands.
public static class Game
{
    public static void Start(string scene)
    {
        PlayerPrefs.DeleteAll();
        Application.quitRequested = false;
        Control_angar.currentTrain = "81-717";
        train_controller.controllerPosition = "N";
        message_creator.currentSecMsgState = false;
        message_creator.hideMessageWithPic = false;
        compl_camera_ctrl.cmc = false;
        SceneManager.sceneBuilder = Scenes.Build;
        SceneManager.Load(scene);
    }

    public static string Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        foreach (string command in commands)
            Commands.Run(command, output);
        return output.ToString();
    }

    public static string Scene { get { return SceneManager.active.name; } }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
}

public static class Line
{
    // From the hangar, with English chosen: picks the route and goes to the line with the current train.
    public static void Go(int route, params string[] hangarCommands)
    {
        Game.Start("general");
        PlayerPrefs.SetString("currentLang", "eng");
        Game.Run("wait 0.1");
        Game.Run(hangarCommands);
        Game.Run("click selector_btn", "wait 1", "click route_" + route, "click start", "wait 4");
    }

    // The master switch and the start-up until "ready".
    public static void StartUp()
    {
        Game.Run("click start_button", "wait 15");
    }

    public static float RadarX { get { return GameObject.Find("trainFrontRadar").transform.position.x; } }
}
