/*
 * Tests for three panels. AutoDaubTests covers the auto-daub panel: card counts and gem costs, the
 * bounds on how many cards are daubed, the bingo finder's extra cost, and the gem store opening on
 * a shortfall. TournamentTests covers the tournament toggle on the level selection, the overlay on
 * card selection and its one-time grand prize. LeaderboardTests checks the rows the leaderboard
 * builds from its prefab. Each test builds its objects inside Load, then calls the panel's button
 * methods and checks texts, active flags, static counters and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AutoDaubTests : GameTest
{
    /// <summary>
    /// The manager built by the most recent Open.
    /// </summary>
    AutoDaubManager daub;

    /// <summary>
    /// nCards is the number of cards selected; the static panel reads it when activated, so it is
    /// set after load.
    /// </summary>
    void Open(int nCards)
    {
        Load("cardSelection", () =>
        {
            var panel = new GameObject("auto daub");
            daub = panel.AddComponent<AutoDaubManager>();
            // The manager's own object is the panel, so activating the panel switches this object
            // on.
            daub.autoDaubPanel = panel;
            daub.nCardToAutoDubText = Make<Text>("to auto daub");
            daub.totalCardsText = Make<Text>("cards");
            daub.nGemCostText = Make<Text>("gem cost");
            daub.bingoFindCostText = Make<Text>("finder cost");
            daub.bingoFinderBtn = Make<Button>("finder");
            daub.bingoFinderBtn.gameObject.AddComponent<Image>();
            daub.activeSprite = new Sprite();
            daub.inActiveSprite = new Sprite();
            // The gem store starts hidden, so the tests can see it open when gems run short.
            daub.iappanel = Hidden("gem store");
            daub.iappanel.AddComponent<InAppPurchaseManager>().gemsText = Make<Text>("gems");
        });
        Assert.False(daub.autoDaubPanel.activeSelf);
        // Enabling the panel shows the counts for the cards selected since.
        CardSelection.noOfCardSelected = nCards;
        AutoDaubManager.ActivateAutoDaubPanel();
    }

    /// <summary>
    /// The order is cards to auto daub, total cards, gem cost, then finder cost.
    /// </summary>
    string[] Shown() => new[] { daub.nCardToAutoDubText.text, daub.totalCardsText.text, daub.nGemCostText.text, daub.bingoFindCostText.text };

    [Fact]
    public void PanelCountsAndPlaysWithAutoDaub()
    {
        Open(4);
        // With 4 cards the panel shows 3 cards to auto daub, 4 in total, a gem cost of 6 (2 per
        // daubed card) and a finder cost of 8.
        Assert.Equal(new[] { "3", "4", "6", "8" }, Shown());
        daub.DecreaseAutoDaubCards();
        // Decreasing to 2 cards drops the gem cost to 4; the total and the finder cost do not
        // change.
        Assert.Equal(new[] { "2", "4", "4", "8" }, Shown());
        daub.IncreaseAutoDaubCards();
        daub.IncreaseAutoDaubCards();
        // Two increases from 2 stop at 3, one below the 4 cards selected.
        Assert.Equal(new[] { "3", "4", "6", "8" }, Shown());

        MasterDataSaver.nGems = 10;
        daub.PlayWithAutoDaud();
        Host.Run(0);

        // 10 gems minus the cost of 6 leaves 4, and the new count is also saved under "nGems" in
        // PlayerPrefs.
        Assert.Equal(4, MasterDataSaver.nGems);
        Assert.Equal(4, PlayerPrefs.GetInt("nGems"));
        Assert.Equal("loadingGui", Application.loadedLevelName);
    }

    [Fact]
    public void AutoDaubCountStaysWithinItsBounds()
    {
        // With one card the count is 0 after an increase and a decrease.
        Open(1);
        daub.IncreaseAutoDaubCards();
        daub.DecreaseAutoDaubCards();
        Assert.Equal(0, AutoDaubManager.toAutoDaub);

        // With 4 cards an increase stays at 3 and three decreases stop at 1.
        Open(4);
        daub.IncreaseAutoDaubCards();
        Assert.Equal(3, AutoDaubManager.toAutoDaub);
        for (int i = 0; i < 3; i++)
            daub.DecreaseAutoDaubCards();
        Assert.Equal(1, AutoDaubManager.toAutoDaub);
    }

    [Fact]
    public void BingoFinderAddsItsCostOrOpensTheGemStore()
    {
        Open(4);
        // The finder toggle swaps the button to the active sprite.
        daub.ToggelBingoFinder();
        Assert.Same(daub.activeSprite, daub.bingoFinderBtn.image.sprite);

        // With the finder on, 3 cards cost 6 plus 8 = 14 gems; 13 is short, so the gem store opens
        // showing 13 and nothing is charged.
        MasterDataSaver.nGems = 13;
        daub.PlayWithAutoDaud();
        Assert.True(daub.iappanel.activeSelf);
        Assert.Equal("13", daub.iappanel.GetComponent<InAppPurchaseManager>().gemsText.text);
        Assert.Equal(13, MasterDataSaver.nGems);

        MasterDataSaver.nGems = 14;
        // Exactly 14 gems pays for both and leaves 0.
        daub.PlayWithAutoDaud();
        Assert.Equal(0, MasterDataSaver.nGems);

        daub.ToggelBingoFinder();
        Assert.Same(daub.inActiveSprite, daub.bingoFinderBtn.image.sprite);
    }

    [Fact]
    public void JustPlayDaubsNothingAndPaysOnlyForTheFinder()
    {
        Open(4);
        MasterDataSaver.nGems = 10;
        // Just Play sets the daub count to 0 and, with the finder off, charges nothing.
        daub.OnClickJustPlay();
        Assert.Equal(0, AutoDaubManager.toAutoDaub);
        Assert.Equal(10, MasterDataSaver.nGems);

        daub.ToggelBingoFinder();
        // With the finder on, Just Play charges only the finder's 8: 10 leaves 2, saved to
        // PlayerPrefs.
        daub.OnClickJustPlay();
        Assert.Equal(2, MasterDataSaver.nGems);
        Assert.Equal(2, PlayerPrefs.GetInt("nGems"));
        // 2 gems cannot pay 8, so this click opens the gem store; the scene reached after the next
        // step is still loadingGui.
        daub.OnClickJustPlay();
        Assert.True(daub.iappanel.activeSelf);
        Host.Run(0);
        Assert.Equal("loadingGui", Application.loadedLevelName);
    }
}

public class TournamentTests : GameTest
{
    [Fact]
    public void LevelSelectionResetsTheModeAndTogglesTheTournament()
    {
        // Set before load so that the assertion below shows that opening the level selection
        // clears it.
        TournamentSelection.isTournament = true;
        TournamentSelection t = null;
        Load("levelSelectionScene", () =>
        {
            t = Make<TournamentSelection>("tournament");
            t.tournamentBtn = Make<Button>("tournament button");
            t.tournamentBackBtn = Make<Button>("back");
            t.tournamentPanel = new GameObject("panel");
            t.leftArrow = new GameObject("left");
            t.rightArrow = new GameObject("right");
            t.collectionBtn = new GameObject("collection");
            t.leaderboard = new GameObject("leaderboard");
        });
        Assert.False(TournamentSelection.isTournament);
        Assert.False(t.tournamentBackBtn.gameObject.activeSelf || t.tournamentPanel.activeSelf || t.leaderboard.activeSelf);

        // Invoking the button's onClick runs the listeners the component attached, just as a real
        // click would.
        t.tournamentBtn.onClick.Invoke();
        Assert.True(TournamentSelection.isTournament);
        Assert.True(t.tournamentBackBtn.gameObject.activeSelf && t.tournamentPanel.activeSelf);
        // Entering the tournament hides the arrows, the collection button and the tournament
        // button itself.
        Assert.False(t.tournamentBtn.gameObject.activeSelf || t.leftArrow.activeSelf || t.rightArrow.activeSelf || t.collectionBtn.activeSelf);

        t.tournamentBackBtn.onClick.Invoke();
        Assert.False(TournamentSelection.isTournament);
        Assert.True(t.tournamentBtn.gameObject.activeSelf && t.leftArrow.activeSelf && t.rightArrow.activeSelf && t.collectionBtn.activeSelf);
        Assert.False(t.tournamentBackBtn.gameObject.activeSelf || t.tournamentPanel.activeSelf);
        t.ShowLeaderboard();
        Assert.True(t.leaderboard.activeSelf);
    }

    /// <summary>
    /// The overlay built by the most recent OpenCardSelection.
    /// </summary>
    TournamentCardSelection card;

    void OpenCardSelection()
    {
        Load("cardSelection", () =>
        {
            card = Make<TournamentCardSelection>("tournament overlay");
            // Every part starts hidden, so the tests see exactly what the component switches on.
            card.tournamentCanvus = Hidden("canvas");
            card.grandPrize = Hidden("grand prize");
            card.prizeDetails = Hidden("prizes");
            card.rulesDetails = Hidden("rules");
            card.leaderboard = Hidden("leaderboard");
        });
    }

    [Fact]
    public void CardSelectionShowsTheOverlayAndGrandPrizeOnce()
    {
        TournamentSelection.isTournament = true;
        OpenCardSelection();
        Assert.True(card.tournamentCanvus.activeSelf && card.grandPrize.activeSelf);
        card.CloseGrandPrize();
        card.ShowPrizeDetails();
        card.ShowRules();
        card.ShowLeaderboard();
        Assert.True(card.prizeDetails.activeSelf && card.rulesDetails.activeSelf && card.leaderboard.activeSelf);
        card.ClosePrizeDetails();
        card.CloseRulesDetailes();
        card.CloseLeaderboard();
        Assert.False(card.grandPrize.activeSelf || card.prizeDetails.activeSelf || card.rulesDetails.activeSelf || card.leaderboard.activeSelf);
        card.PlayTournamentBtn();
        Assert.False(card.tournamentCanvus.activeSelf);

        // The second open shows the overlay but not the grand prize, since the static flag the
        // base class resets marks it as already seen.
        OpenCardSelection();
        Assert.True(card.tournamentCanvus.activeSelf);
        Assert.False(card.grandPrize.activeSelf);
        card.CloseTournament();
        Host.Run(0);
        Assert.Equal("levelSelectionScene", Application.loadedLevelName);
    }

    [Fact]
    public void CardSelectionHidesTheOverlayOutsideTournaments()
    {
        // Outside a tournament, an overlay that was switched on is hidden again when the scene
        // opens.
        OpenCardSelection();
        card.tournamentCanvus.SetActive(true);
        OpenCardSelection();
        Assert.False(card.tournamentCanvus.activeSelf);
        // CloseG deactivates the overlay's own object.
        card.CloseG();
        Assert.False(card.gameObject.activeSelf);
    }
}

public class LeaderboardTests : GameTest
{
    [Fact]
    public void LeaderboardFillsRowsWithConsistentRounds()
    {
        LeaderboardController board = null;
        Load("levelSelectionScene", () =>
        {
            // The prefab row, with its views, texts and round markers as children, is what the
            // controller copies for each player.
            var row = new GameObject("row");
            var player = row.AddComponent<LeaderboardPlayer>();
            GameObject Child(string name)
            {
                var go = new GameObject(name);
                go.transform.SetParent(row.transform);
                return go;
            }
            player.defaultView = Child("default");
            player.RoundDetailsView = Child("details");
            player.rankText = Child("rank").AddComponent<Text>();
            player.totalScoreText = Child("total").AddComponent<Text>();
            player.r1scoreText = Child("r1").AddComponent<Text>();
            player.r2scoreText = Child("r2").AddComponent<Text>();
            player.r3scoreText = Child("r3").AddComponent<Text>();
            player.r1compleImage = Child("r1 done").AddComponent<Image>();
            player.r2compleImage = Child("r2 done").AddComponent<Image>();
            player.r3compleImage = Child("r3 done").AddComponent<Image>();
            // Round markers start hidden, so the only ones active are the ones the controller
            // switches on.
            foreach (var done in new[] { player.r1compleImage, player.r2compleImage, player.r3compleImage })
                done.gameObject.SetActive(false);
            board = Make<LeaderboardController>("board");
            board.leaderboardPlayerPrefab = row;
            board.playersParent = new GameObject("players");
            // 40 rows are asked for.
            board.itemCount = 40;
        });
        // An extra step lets the controller fill the rows after its first Start.
        Host.Run(0);

        var rows = board.playersParent.transform.Cast<Transform>().Select(t => t.GetComponent<LeaderboardPlayer>()).ToList();
        // Rows are named by rank, "1" to "40", in child order.
        Assert.Equal(Enumerable.Range(1, 40).Select(i => "" + i), rows.Select(r => r.gameObject.name));
        foreach (var r in rows)
        {
            Assert.Equal(r.gameObject.name, r.rankText.text);
            bool[] played = { r.r1compleImage.gameObject.activeSelf, r.r2compleImage.gameObject.activeSelf, r.r3compleImage.gameObject.activeSelf };
            int[] scores = { int.Parse(r.r1scoreText.text), int.Parse(r.r2scoreText.text), int.Parse(r.r3scoreText.text) };
            // Rounds are played in order: round 2 only after round 1, and round 3 only after round
            // 2.
            Assert.True(played[0] || !played[1]);
            Assert.True(played[1] || !played[2]);
            // A round shows as played exactly when its score is above 0, and the total is the sum
            // of the three scores.
            Assert.Equal(played, scores.Select(s => s > 0));
            Assert.Equal(scores.Sum().ToString(), r.totalScoreText.text);
            Assert.True(r.defaultView.activeSelf && !r.RoundDetailsView.activeSelf);
        }

        // The toggle swaps a row from its default view to its round details.
        rows[0].ToglePlayerScoreView();
        Assert.True(!rows[0].defaultView.activeSelf && rows[0].RoundDetailsView.activeSelf);
        board.CloseLeaderboard();
        Assert.False(board.gameObject.activeSelf);
    }
}
