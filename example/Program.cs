// The host: does Unity's part. It builds each scene's content by name, starts at scene "intro",
// runs the frames and takes typed commands from standard input until the input ends or the game quits.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        SceneManager.sceneBuilder = Scenes.Build;
        SceneManager.Load("intro");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
            Commands.Run(line, Console.Out);
    }
}
