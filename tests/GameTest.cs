using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game and the engine keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clears the engine and the game's static state before each test. Connection checks go to a closed
/// local port unless a test calls Online: nothing reaches outside this machine.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        Offline();
        MasterDataSaver.nGems = 0;
        MasterDataSaver.nBingoTickets = 0;
        MasterDataSaver.level = 1;
        GameState.isSpecialRoomPlaying = false;
        GameState.currentCity = "Washington DC";
        GameState.currentCityIndex = 0;
        GameState.BGs.Clear();
        collectionPopUpScript.floaterSprites.Clear();
        CardSelection.SetRoomAndCost(0);
        CardSelection.noOfCardSelected = 1;
        SummaryManager.ResetSummary();
        simulatorScript.isSimulating = false;
        simulatorScript.curRoomIdx = 0;
        gameAudioMangement.playVoice = gameAudioMangement.playSoundEffects = gameAudioMangement.playMusic = true;
        TournamentSelection.isTournament = false;
        AutoDaubManager.isBingoFinderActive = false;
        typeof(backGroundMusic).GetField("created", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        typeof(TournamentCardSelection).GetField("isOpenedBefore", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    /// <summary>
    /// Connection checks go to a closed local port: no answer.
    /// </summary>
    protected static void Offline()
    {
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
        closed.Stop();
    }

    /// <summary>
    /// Connection checks go to a local listener that answers 200.
    /// </summary>
    protected static void Online()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Task.Run(async () =>
        {
            while (true)
                using (TcpClient client = await listener.AcceptTcpClientAsync())
                {
                    NetworkStream stream = client.GetStream();
                    await stream.ReadAsync(new byte[4096]);
                    await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
                }
        });
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
    }

    /// <summary>
    /// Loads a scene holding what build makes and steps to its first Start.
    /// </summary>
    protected static void Load(string scene, Action build)
    {
        Host.Scene(scene, build);
        SceneManager.LoadScene(scene);
        Host.Run(0);
        Host.Run(0);
    }

    protected static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    protected static T Make<T>(string name) where T : Component, new() => Scenes.Make<T>(name);
}
