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
