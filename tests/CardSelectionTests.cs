/*
 * Tests for the card-selection screen: its room art, per-card costs and level locks, the paths a
 * card click can take, navigation and the story banner. Each test sets static game state first,
 * since the screen reads it when it opens. Open builds the scene through the shared scene
 * builders, and Host.Run then advances the simulated clock so delayed scene loads and coroutines
 * can be checked. Results are read from the static game state, the UI objects and Host.log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CardSelectionTests : GameTest
{
    /// <summary>
    /// The screen built by the most recent Open; the tests read its UI fields and click its
    /// buttons.
    /// </summary>
    CardSelection cards;

    /// <summary>
    /// The lobby is built before the card-selection screen in the same build step, so the screen
    /// opens alongside the objects the lobby creates.
    /// </summary>
    void Open()
    {
        Load("cardSelection", () =>
        {
            Scenes.Lobby();
            cards = Scenes.CardSelectionScene();
        });
    }

    [Fact]
    public void RoomBackgroundsAreFoundByName()
    {
        var paris = new Sprite { name = "Paris" };
        GameState.BGs.Add(paris);
        GameState.currentCity = "Paris";

        Assert.Same(paris, GameState.GetBG("Paris"));
        Assert.Same(paris, GameState.GetBG());
        // An unknown name still yields some sprite rather than null.
        Assert.NotNull(GameState.GetBG("Nowhere"));
        // The lookup is case-sensitive: "paris" does not find the sprite named "Paris".
        Assert.NotSame(paris, GameState.GetBG("paris"));
    }

    [Fact]
    public void ScreenShowsTheRoomItsCostsAndLocks()
    {
        var bg = new Sprite { name = "New York" };
        var floater = new Sprite { name = "New York" };
        GameState.BGs.Add(bg);
        collectionPopUpScript.floaterSprites.Add(floater);
        GameState.currentCity = "New York";
        // The room and cost are set before Open, because the screen reads them when it starts.
        CardSelection.SetRoomAndCost(1);
        MasterDataSaver.level = 2;
        Open();

        Assert.Equal("New York", cards.roomNameText.text);
        Assert.Same(bg, cards.BG.sprite);
        Assert.Same(floater, cards.floater.sprite);
        // Room 1 costs 2 tickets per card, so the texts for one to four cards read 2, 4, 6 and 8.
        Assert.Equal(new[] { "2", "4", "6", "8" }, cards.cardCostTexts.Select(t => t.text));
        // At level 2 the first two card buttons are unlocked and the buttons for three and four
        // cards stay locked.
        Assert.Equal(new[] { false, false, true, true }, cards.cardButtonLocks.Select(b => b.gameObject.activeSelf));
        Assert.False(cards.notEnoughBT.activeSelf);
    }

    [Fact]
    public void RoomWithoutFloaterKeepsTheScreensOwn()
    {
        Sprite own = null;
        Load("cardSelection", () =>
        {
            cards = Scenes.CardSelectionScene();
            cards.floater.sprite = own = new Sprite();
        });

        Assert.Same(own, cards.floater.sprite);
    }

    [Fact]
    public void RoomCostComesFromTheModesTable()
    {
        // The same room index gives different costs per mode: index 4 costs 4 in normal rooms and
        // 7 among the special rooms.
        CardSelection.SetRoomAndCost(4);
        Assert.Equal(4, SummaryManager.cardCost);

        GameState.isSpecialRoomPlaying = true;
        CardSelection.SetRoomAndCost(4);
        Assert.Equal(7, SummaryManager.cardCost);
    }

    [Fact]
    public void PlayingCardsStartsTheGameWhenConnected()
    {
        // The click only starts a game when the connection check gets an answer, so the test
        // points checks at a local listener that replies.
        Online();
        MasterDataSaver.nBingoTickets = 10;
        CardSelection.SetRoomAndCost(2);
        Open();
        // The level-up flag is set after the scene opens, so the assertion below shows that the
        // click clears it.
        SummaryManager.isLevelup = true;

        cards.OnClickCardBtn(3);

        Assert.False(SummaryManager.isLevelup);
        Assert.Equal(3, CardSelection.noOfCardSelected);
        Assert.Equal(5f, BallMovementManager.durationPerBallCall);
        Assert.Same(cards.cardSelectionSound, SoundManager.Instance.sfxSource.clip);
        Assert.True(SoundManager.Instance.sfxSource.isPlaying);
        // The event name comes from the current city, which the base class sets to Washington DC.
        Assert.Contains("Analytics event Washington DC: value=3", Host.log);
        Assert.Contains("Analytics event Card Selection: action=Washington DC, label=Card 3, value=1", Host.log);
        // The click does not change scenes at once: the scene is still cardSelection after 0.5 s
        // and has become loadingGui by 1.1 s.
        Host.Run(0.5f);
        Assert.Equal("cardSelection", Application.loadedLevelName);
        Host.Run(0.6f);
        Assert.Equal("loadingGui", Application.loadedLevelName);
    }

    [Fact]
    public void TicketShortfallShowsThePanelAndStartsNothing()
    {
        // With 5 tickets, two cards in room 2 cost more than the player holds, while three cards
        // in the connected test fit into 10.
        MasterDataSaver.nBingoTickets = 5;
        CardSelection.SetRoomAndCost(2);
        Open();

        cards.OnClickCardBtn(2);
        Host.Run(2);

        Assert.True(cards.notEnoughBT.activeSelf);
        Assert.Contains("not enough bingo ticket", Host.log);
        // A shortfall sends no analytics events, and the scene stays put even after 2 s.
        Assert.DoesNotContain(Host.log, l => l.StartsWith("Analytics"));
        Assert.Equal("cardSelection", Application.loadedLevelName);
        cards.CloseNotEnoughBTSCreen();
        Assert.False(cards.notEnoughBT.activeSelf);
    }

    [Fact]
    public void OfflineStartsTheNetworkWatchUntilItAnswers()
    {
        // No Online call was made, so the base class has left connection checks pointed at a
        // closed port.
        Open();

        cards.OnClickCardBtn(1);
        Host.Run(2);

        // After a click with no connection, the last log line is the no-connection message and the
        // scene does not change.
        Assert.Equal("-------NO Connection------", Host.log.Last());
        Assert.Equal("cardSelection", Application.loadedLevelName);
        // Once a listener answers, the running watch logs Connected within the next 6 s.
        Online();
        Host.Run(6);
        Assert.Equal("--------Connected------", Host.log.Last());
    }

    [Fact]
    public void BallCallIntervalFollowsTheCardCountOrTheSimulator()
    {
        Open();
        cards.OnClickCardBtn(1);
        // The ball-call interval depends on the card count: 3 s for one card and 0.1 s for five.
        Assert.Equal(3f, BallMovementManager.durationPerBallCall);
        cards.OnClickCardBtn(5);
        Assert.Equal(0.1f, BallMovementManager.durationPerBallCall);

        // While simulating, the interval is 0.5 s whatever the count, and the play scene loads at
        // the next step instead of after a delay.
        simulatorScript.isSimulating = true;
        cards.OnClickCardBtn(1);
        Assert.Equal(0.5f, BallMovementManager.durationPerBallCall);
        Host.Run(0);
        Assert.Equal("playScene_4card", Application.loadedLevelName);
    }

    [Fact]
    public void NavigationLoadsTheRightScene()
    {
        Open();
        cards.OnClickHomeBtn();
        Host.Run(0);
        Assert.Equal("levelSelectionScene", Application.loadedLevelName);

        // The home button's target depends on the mode: the level selection for normal rooms,
        // SpecialRooms for special ones.
        GameState.isSpecialRoomPlaying = true;
        Open();
        cards.OnClickHomeBtn();
        Host.Run(0);
        Assert.Equal("SpecialRooms", Application.loadedLevelName);

        Open();
        cards.LoadLevel("Lobby");
        Host.Run(0);
        Assert.Equal("Lobby", Application.loadedLevelName);
        // GameState can load a scene itself; a bare component is enough to do it.
        Make<GameState>("state").LoadScene("levelSelectionScene");
        Host.Run(0);
        Assert.Equal("levelSelectionScene", Application.loadedLevelName);
    }

    [Fact]
    public void StoryLineShowsTheRoundsTextThenCollapses()
    {
        Open();
        var text = cards.storyUi.GetComponentInChildren<UnityEngine.UI.Text>();
        // The banner is hidden first, so the assertions below show that LoadStoryData switches it
        // on.
        cards.storyUi.SetActive(false);

        cards.LoadStoryData(1);
        Assert.True(cards.storyUi.activeSelf);
        Assert.Equal("You are now seeing our story.", text.text);
        // The text changes to the round's line by 1 s and the banner closes by 3.5 s.
        Host.Run(1);
        Assert.Equal("Lets go for 1 More Round", text.text);
        Assert.True(cards.storyUi.activeSelf);
        Host.Run(2.5f);
        Assert.False(cards.storyUi.activeSelf);
    }

    [Fact]
    public void StoryLineShowsNothingAfterTheThirdRound()
    {
        Open();
        cards.storyUi.SetActive(false);

        // Round 3 leaves the hidden banner hidden.
        cards.LoadStoryData(3);

        Assert.False(cards.storyUi.activeSelf);
    }
}
