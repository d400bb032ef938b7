// Plays Unity's part and the Android side's: see README.md.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Each command-line argument becomes a build scene, so a scene index sent as the argument of
// ChangeScene picks from them in order.
SceneManager.buildScenes.AddRange(args);
var empty = new BlendEmpty();
empty.SendMessage("Awake");
empty.SendMessage("OnEnable");
empty.SendMessage("Start");

string line;
while ((line = Console.ReadLine()) != null)
{
    // Splits into at most two parts: "AndroidSetBkColor 0,0,255" calls AndroidSetBkColor with
    // "0,0,255". A command with no argument passes an empty string.
    string[] command = line.Split(' ', 2);
    try
    {
        empty.SendMessage(command[0], command.Length > 1 ? command[1] : "");
    }
    catch (Exception e)
    {
        // Reports the failure and goes on reading commands.
        Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
    }
    Console.WriteLine("Camera background: " + Camera.main.backgroundColor);
}
