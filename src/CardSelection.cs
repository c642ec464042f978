/*
 * Shows the current room's name, background and card buttons, labels each button with its ticket
 * cost and locks buttons beyond the player level. When a card count is chosen and enough tickets
 * are held, it resets the summary, stores the count in a static for later scenes and sets the ball
 * call interval. It then checks the connection before loading loadingGui and logs analytics
 * events. SetRoomAndCost must run before Start, because the static per-card cost it sets drives
 * both the labels and the ticket check. The class also runs a timed story pop-up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CardSelection : MonoBehaviour {

    public Image BG;
    public Image floater;
    public Text roomNameText;

    public GameObject notEnoughBT;
    public Text[] cardCostTexts;
    public Button[] cardButtons;
    public Button[] cardButtonLocks;

    public AudioClip cardSelectionSound;


    /// <summary>
    /// Shared with AutoDaubManager, which reads it when its panel is enabled; it is set only after
    /// the ticket check passes.
    /// </summary>
    public static int noOfCardSelected = 1;

    /// <summary>
    /// Indexed by the costIndex given to SetRoomAndCost; 25 entries for classic rooms, so valid
    /// indices are 0 to 24.
    /// </summary>
    public static int[] perRoomCostList = { 0, 2, 3,
                                                        4, 4, 5,
                                                        5, 6, 6,
                                                        7, 7, 7,
                                                        8, 8, 8,
                                                        8, 8, 9,
                                                        9, 9, 9,
                                                        10, 10, 10, 10 };

    /// <summary>
    /// Special-room counterpart with 21 entries, so valid indices are 0 to 20.
    /// </summary>
    public static int[] specialRoomCosts = { 0, 4, 5,
                                                        6, 7, 8,
                                                        9, 9, 10,
                                                        10, 11, 11,
                                                        11, 12, 12,
                                                        12, 12, 13,
                                                        13, 13, 13 };

    /// <summary>
    /// Static, so the value chosen by SetRoomAndCost persists until this scene's Start uses it for
    /// the labels and the ticket check.
    /// </summary>
    static int perCardCost = 1;

    string city = string.Empty;
    
    void Awake()
    {
        city = GameState.currentCity;
        roomNameText.text = city;

        Sprite bgSprite = GameState.GetBG(city);
        if (bgSprite != null)
        {
            BG.sprite = bgSprite;
        }
        Sprite floaterSprite = collectionPopUpScript.GetFloaterSprite(city);
        if (floaterSprite != null)
        {
            floater.sprite = floaterSprite;
        }
    }
	// Use this for initialization
	void Start () {
        notEnoughBT.SetActive(false);
        SetCardCostText();
        CheckCardLocks();
	}

    void SetCardCostText()
    {
        for (int i = 0; i < cardCostTexts.Length; i++)
        {
            if (cardCostTexts[i])
            {
                // The label for button i is the cost of i+1 cards; with perCardCost 3 the labels
                // read 3, 6, 9 and so on.
                cardCostTexts[i].text = ((i + 1) * perCardCost) + string.Empty;
            }
        }
    }
    void CheckCardLocks()
    {
        for (int i = 0; i < cardButtonLocks.Length; i++)
        {
            // A lock is hidden for each index below the player level; level 2 unlocks the first
            // two buttons and keeps the rest locked.
            if (i < MasterDataSaver.level)
            {
                cardButtonLocks[i].gameObject.SetActive(false);
            }
            else
            {
                cardButtonLocks[i].gameObject.SetActive(true);
            }
        }
    }
    public void OnClickCardBtn(int noOfCard)
    {
        if (CheckForEnoughBTicket(noOfCard))
        {
            SummaryManager.ResetSummary();

            SummaryManager.SetNCardPlaying(noOfCard);
            noOfCardSelected = noOfCard;

            // The ball call interval depends on the card count: 3 seconds for one card, 5 for two
            // to four, and 0.1 for any other count.
            switch (noOfCard)
            {
                case 1:
                    {
                        BallMovementManager.durationPerBallCall = 3f;
                        break;
                    }
                case 2:
                case 3:
                case 4:
                    {
                        BallMovementManager.durationPerBallCall = 5f;
                        break;
                    }
                default:
                    {
                        BallMovementManager.durationPerBallCall = 0.1f;
                        break;
                    }
            }

            if (gameAudioMangement.playSoundEffects && cardSelectionSound != null)
            {
                SoundManager.Instance.PlayAudioSfx(cardSelectionSound);
            }

            // Simulation overrides the interval and loads the four-card play scene directly; the
            // connection check below is still started.
            if (simulatorScript.isSimulating)
            {
                BallMovementManager.durationPerBallCall = 0.5f;
                SceneManager.LoadScene("playScene_4card");
            }

            // Waits for the request to finish; on success loadingGui loads one second later,
            // otherwise the SDK object starts its own network check.
            StartCoroutine(CheckInternetConnection((isConnected) =>
            {
                if (isConnected)
                {
                    StartCoroutine(loadloadingGui(1));
                }
                else
                {
                    masterSdkClass.univesalMasterObj.startChecking4ANetworkWithPossibleInternetConnection();
                }
            }));

            masterSdkClass.univesalMasterObj.SetCustomEvent(city, noOfCard);
            masterSdkClass.univesalMasterObj.SetCustomEvent("Card Selection", city, "Card " + noOfCard, 1);
        }
        else
        {
            print("not enough bingo ticket");
        }
    }
    IEnumerator loadloadingGui(float waitfor)
    {
        yield return new WaitForSeconds(waitfor);
        SceneManager.LoadScene("loadingGui");
    }
    IEnumerator CheckInternetConnection(Action<bool> action)
    {
        using WWW www = new WWW("http://google.com");
        yield return www;
        // Any request error counts as no connection.
        if (www.error != null)
        {
            action(false);
        }
        else
        {
            action(true);
        }
    }

    public void CloseNotEnoughBTSCreen()
    {
        notEnoughBT.SetActive(false);
    }
    public bool CheckForEnoughBTicket(int nCardPlaying)
    {
        // Tickets are only compared here, not deducted; for example, 3 cards at cost 4 need 12
        // tickets.
        int nBTicketRequired = nCardPlaying * perCardCost;

        if (nBTicketRequired <= MasterDataSaver.nBingoTickets)
        {
            return true;
        }
        else
        {
            notEnoughBT.SetActive(true);
            return false;
        }
    }
    // Loading a scene
    public void LoadLevel(string level)
    {
        SceneManager.LoadScene(level);
    }

    public void OnClickHomeBtn()
    {

        // Returns to the room list that matches the type of room being played.
        if (GameState.isSpecialRoomPlaying)
        {
            SceneManager.LoadScene("SpecialRooms");

        }
        else
        {
            SceneManager.LoadScene("levelSelectionScene");

        }

    }

    /// <summary>
    /// Chooses the cost table from the special-room flag; an index past the end of that table
    /// throws. The chosen cost is also copied into SummaryManager.cardCost.
    /// </summary>
    public static void SetRoomAndCost(int costIndex)
    {
        if (GameState.isSpecialRoomPlaying)
        {
            perCardCost = specialRoomCosts[costIndex];
        }
        else
        {
            perCardCost = perRoomCostList[costIndex];
        }
        SummaryManager.cardCost = perCardCost;
    }

    public void LoadStoryData(int roundPlayed)
    {
        print("---Story data in LoadingGui from LoadingGuiManager ");

        // Only rounds 0 to 2 get a story line; larger values return before the panel is shown.
        if (roundPlayed > 2)
            return;
        //storyLine
        storyUi.SetActive(true);
        // Placeholder text shown until SetStoryText replaces it after one second; a negative round
        // keeps it, since no branch below matches.
        storyUi.GetComponentInChildren<Text>().text = "You are now seeing our story.";

        if (roundPlayed == 1)
        {
            StartCoroutine(SetStoryText(storyUi, "Lets go for 1 More Round"));
        }
        else if (roundPlayed == 2)
        {
            StartCoroutine(SetStoryText(storyUi, "Lets go and Play and 3rd Round"));
        }
        else if (roundPlayed == 0)
        {
            StartCoroutine(SetStoryText(storyUi, "The more Cards you play,\n more chances of Winning Bingo's!!!"));
        }
    }

    public GameObject storyUi;

    // performing story line
    IEnumerator SetStoryText(GameObject go, string storyLines)
    {
        yield return new WaitForSeconds(1f);

        // The object is checked after each wait because it may have been destroyed while the
        // coroutine was suspended.
        if (go)
        {
            Text txt = go.GetComponentInChildren<Text>();
            if (txt)
            {
                txt.text = storyLines;
            }
        }
        yield return new WaitForSeconds(2.5f);

        if (go)
        {
            // After 2.5 more seconds the panel is collapsed through the StoryPopUpAnim singleton.
            StoryPopUpAnim.Instance.StoryAnimColupse();
        }
    }
}
