/*
 * Tests for the simulator, which plays the game unattended: it picks a room and a card count,
 * plays, passes the summary, logs its scores and starts again. The first test drives the whole
 * loop through the registered scenes on the simulated clock, while the others cover the summary
 * without a level-up, the card count per level and the room scroller. State is passed through
 * static fields such as the current city, the level and the simulating flag.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SimulatorTests : GameTest
{
    SummaryUI summary;

    /// <summary>
    /// Builds a summary screen whose chest and opened-chest panels start hidden, so the tests can
    /// see which panels the summary switches on.
    /// </summary>
    void SummaryScene()
    {
        summary = Make<SummaryUI>("summary");
        summary.summaryPanel = new GameObject("summary panel");
        summary.chestPanel = Hidden("chest");
        summary.openedChest = Hidden("opened chest");
        summary.collectionPanel = new GameObject("collection");
    }

    [Fact]
    public void SimulatorPlaysThroughTheGameLoop()
    {
        string scores = Path.Combine(Application.persistentDataPath, "simulatorScores.txt");
        // The score file is deleted first, so the file holds only the line this run writes.
        File.Delete(scores);
        // Registers the builders for every scene, so the simulator can move through real scenes;
        // only the summary scene is replaced with the test's own.
        Scenes.Register();
        Host.Scene("summeryScene", SummaryScene);
        SceneManager.LoadScene("Lobby");
        Host.Run(0);
        var simulator = Object.FindObjectOfType<simulatorScript>();

        simulator.StartSimulationAsGuest();
        // Within 3 s of starting as a guest, the simulator opens card selection for the first
        // room, and 2 s later it is in the play scene with one card and auto daub on.
        Host.Run(3);
        Assert.Equal("cardSelection", Application.loadedLevelName);
        Assert.Equal("Washington DC", GameState.currentCity);
        Host.Run(2);
        Assert.Equal("playScene_4card", Application.loadedLevelName);
        Assert.Equal(1, CardSelection.noOfCardSelected);
        Assert.True(Object.FindObjectOfType<BallMovementManager>().autoDubbing);

        // The game ends in a level-up with a collection item.
        MasterDataSaver.level = 2;
        MasterDataSaver.nBingoTickets = 4;
        SummaryManager.isLevelup = true;
        SummaryManager.collectionItems = 1;
        SceneManager.LoadScene("summeryScene");
        // By 11 s the summary has gone through to the opened chest and logged one line built from
        // the static level, gems, tickets, room and card cost.
        Host.Run(11);
        Assert.False(summary.summaryPanel.activeSelf || summary.chestPanel.activeSelf || summary.collectionPanel.activeSelf);
        Assert.True(summary.openedChest.activeSelf);
        Assert.Equal(new[] { "level 2, gems 0, tickets 4, room Washington DC, card cost 0" }, File.ReadAllLines(scores));
        // The iteration count is still 0 at 11 s and goes up within the next 1.5 s.
        Assert.Equal(0, simulator.simulator_iterationNumber);
        Host.Run(1.5f);
        Assert.Equal(1, simulator.simulator_iterationNumber);

        Host.Run(4);
        Assert.Equal("cardSelection", Application.loadedLevelName);
        // The next round moves on to New York, and level 2 gives 2 cards.
        Assert.Equal("New York", GameState.currentCity);
        Host.Run(2);
        Assert.Equal("playScene_4card", Application.loadedLevelName);
        Assert.Equal(2, CardSelection.noOfCardSelected);

        // The stop button turns simulating off and turns off auto daub in the running game.
        Host.Click("stop Simulation");
        Assert.False(simulatorScript.isSimulating);
        Assert.False(Object.FindObjectOfType<BallMovementManager>().autoDubbing);
    }

    [Fact]
    public void SummaryWithoutLevelUpOnlyContinues()
    {
        simulatorScript simulator = null;
        // Simulating is set before load, so the summary follows the simulator's path from its
        // first Start.
        simulatorScript.isSimulating = true;
        Load("summeryScene", () =>
        {
            simulator = Make<simulatorScript>("simulator");
            SummaryScene();
        });
        Host.Run(6);

        Assert.False(summary.summaryPanel.activeSelf || summary.chestPanel.activeSelf);
        // Without a level-up, the summary shows the collection panel, skips the chest, stays in
        // its scene and counts one iteration.
        Assert.True(summary.collectionPanel.activeSelf);
        Assert.Equal("summeryScene", Application.loadedLevelName);
        Assert.Equal(1, simulator.simulator_iterationNumber);
    }

    [Fact]
    public void CardCountFollowsTheLevel()
    {
        // Level 1 gives 1 card and level 2 gives 2; higher levels choose at random, so each range
        // is sampled 20 times.
        Assert.Equal(1, simulatorScript.GetRandomUnlockedCards());
        MasterDataSaver.level = 2;
        Assert.Equal(2, simulatorScript.GetRandomUnlockedCards());
        for (int i = 0; i < 20; i++)
        {
            MasterDataSaver.level = 3;
            Assert.InRange(simulatorScript.GetRandomUnlockedCards(), 2, 3);
            MasterDataSaver.level = 7;
            Assert.InRange(simulatorScript.GetRandomUnlockedCards(), 3, 4);
        }
    }

    [Fact]
    public void RoomScrollerListsTheModesRoomsAndPlaysOnlyUnlockedOnes()
    {
        GameState.isSpecialRoomPlaying = true;
        GameState.currentCityIndex = 2;
        // Level 99 unlocks everything, so all rooms are built for the scroller.
        MasterDataSaver.level = 99;
        ScrollSystem4LevelUnlock rooms = null;
        Load("SpecialRooms", () => rooms = Scenes.LevelSelection());

        Assert.Equal(GameState.specialRooms.Count, ScrollSystem4LevelUnlock.levels.Length);
        // There is one level object per special room, and the room value equals the last index.
        Assert.Equal(GameState.specialRooms.Count - 1, ScrollSystem4LevelUnlock.GetRoomValue());
        Assert.True(ScrollSystem4LevelUnlock.levels[2].activeSelf);
        // The room at the current index (2) is shown; after NextScreen it is hidden.
        rooms.NextScreen();
        Assert.False(ScrollSystem4LevelUnlock.levels[2].activeSelf);

        MasterDataSaver.level = 3;
        // At level 3 the selected room is locked, so pressing play stays in SpecialRooms.
        ScrollSystem4LevelUnlock.PlayBtnFunctionality();
        Host.Run(0);
        Assert.Equal("SpecialRooms", Application.loadedLevelName);
        MasterDataSaver.level = 4;
        // At level 4 the room unlocks: card selection opens in Underwater with a card cost of 6.
        ScrollSystem4LevelUnlock.PlayBtnFunctionality();
        Host.Run(0);
        Assert.Equal("cardSelection", Application.loadedLevelName);
        Assert.Equal("Underwater", GameState.currentCity);
        Assert.Equal(6, SummaryManager.cardCost);
    }
}
