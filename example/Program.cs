// The host's part of a run: Unity would load each scene with its objects and step the frames. This
// registers what each scene holds, loads the lobby, presses the simulator's start button and steps
// the frames until the play scene runs with auto-daub on.
using System;
using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.SceneManagement;

// No probe leaves this machine: the game's connection checks go to a closed local port.
HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");

Scenes.Register();
SceneManager.LoadScene("Lobby");
Host.Run(0);
// As the lobby's "start simulation as guest" button does.
UnityEngine.Object.FindObjectOfType<simulatorScript>().StartSimulationAsGuest();
for (int second = 0; second < 60; second++)
{
    Host.Run(1f);
    BallMovementManager balls = UnityEngine.Object.FindObjectOfType<BallMovementManager>();
    if (balls != null && balls.autoDubbing)
    {
        Console.WriteLine("playScene_4card runs with auto-daub on, after " + Time.time + " simulated seconds");
        return 0;
    }
}
Console.WriteLine("the play scene did not run with auto-daub on within 60 simulated seconds");
return 1;
