/*
 * Drives an automated play-through loop. Once StartSimulationAsGuest sets isSimulating, this
 * object persists across scenes and schedules one step a second after each scene load. Level
 * selection scrolls through the unlocked rooms and presses play. Card selection picks a random
 * card count. The play scene sets BallMovementManager.autoDubbing. The summary scene clicks
 * through the rewards and, on a level-up, saves scores and returns to level selection. OnGUI shows
 * a stop button and the iteration count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class simulatorScript : MonoBehaviour
{
    public int simulator_iterationNumber = 0;
    public static bool isSimulating = false;
    GUIStyle style;
    GUIStyle style2;
    /// <summary>
    /// This index is static, so it survives scene reloads. SlideRooms then resumes from the last
    /// room it reached.
    /// </summary>
    public static int curRoomIdx = 0;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    // Use this for initialization
    void Start()
    {
        simulator_iterationNumber = 0;
        
    }
    void InitStyles()
    {
        style = new GUIStyle();
        style.normal.textColor = Color.white;
        style.fontSize = 16;
        style.fontStyle = FontStyle.BoldAndItalic;
        style.alignment = TextAnchor.UpperLeft;
        style.wordWrap = true;

        style2 = new GUIStyle();
        style2.normal.textColor = Color.white;
        style2.fontSize = 12;
        style2.fontStyle = FontStyle.Italic;
        style2.alignment = TextAnchor.UpperLeft;
        style2.wordWrap = true;
    }

    void OnGUI()
    {
        if (!isSimulating)
            return;
        int starty = 0;
        // Stopping clears the flag and turns autoDubbing off if a BallMovementManager exists, so
        // later scene loads run no more steps.
        if (GUI.Button(new Rect(2, 5, 250, 50), "stop Simulation"))
        {
            isSimulating = false;
            if(FindObjectOfType<BallMovementManager>() != null)
                FindObjectOfType<BallMovementManager>().autoDubbing = false;
        }
        // This button only displays the count, and its click result is ignored.
        GUI.Button(new Rect(5, starty + 60, 250, 50), "iteration " + simulator_iterationNumber);
    }

    void destroyGameobjectWIthAllChilds(GameObject gameObject)
    {
        foreach (Transform child in gameObject.transform)
        {
            print("detroying ---> " + child.gameObject.name);
            GameObject.Destroy(child.gameObject);
        }
        GameObject.Destroy(gameObject);
    }

    void OnLevelWasLoaded()
    {
        if (!isSimulating)
            return;

        if (Application.loadedLevelName == "levelSelectionScene")
        {
            // Invoke finds each step method by its name string, so renaming a part method stops
            // that step from running.
            this.Invoke("part2_OnlevelSelectionScene", 1f);
        }

        if (Application.loadedLevelName == "cardSelection")
        {
            Invoke("part3_OncardSelection", 1f);

        }

        if (Application.loadedLevelName == "playScene_4card")
        {
            Invoke("part4_OnPlayScene_4card", 1f);
        }

        if (Application.loadedLevelName == "summeryScene")
        {
            Invoke("part5_summeryScene", 1f);

        }
    }

    public void StartSimulationAsGuest()
    {
        isSimulating = true;
        LobbyController controller = FindObjectOfType<LobbyController>();
        controller.LoadScene("levelSelectionScene");
    }

    public void part2_OnlevelSelectionScene ()
    {
        SlideUnlockedRooms();
    }

    IEnumerator part2_OnlevelSelectionScene2()
    {
        yield return new WaitForSeconds(1f);
        ScrollSystem4LevelUnlock.PlayBtnFunctionality();
    }

  public void part3_OncardSelection ()
    {
        GameObject[] mainCanvases = GameObject.FindGameObjectsWithTag("canvasMain");
        if (mainCanvases.Length > 0)
        {
            CardSelection controller = FindObjectOfType<CardSelection>();
            controller.OnClickCardBtn(GetRandomUnlockedCards());
        }
    }
    void part4_OnPlayScene_4card()
    {
        FindObjectOfType<BallMovementManager>().autoDubbing = true;
    }
    void part5_summeryScene()
    {
        StartCoroutine(part5_summeryScene2());
    }
    IEnumerator part5_summeryScene2()
    {
        yield return new WaitForSeconds(3f);
        SummaryUI summaryUI = FindObjectOfType<SummaryUI>();
        if (summaryUI.OnClickSummaryContinueBtn())
        {
            yield return new WaitForSeconds(1f);
            summaryUI.OnClickChestOpenBtn(null);
            yield return new WaitForSeconds(3f);
            summaryUI.ContinueOpenedChest();
        }


        if (SummaryManager.collectionItems > 0)
        {
            yield return new WaitForSeconds(2f);
            summaryUI.ContinueCollection(null);

        }
        // Scores are saved and level selection reloads only on a level-up, and that reload starts
        // the next pass.
        if (SummaryManager.isLevelup == true)
        {
            SaveSimulatorData.AddScoresToFile();
            yield return new WaitForSeconds(2f);
            Application.LoadLevel("levelSelectionScene");
        }

        simulator_iterationNumber++;
    }

    /// <summary>
    /// Level 4 and above gives 3 or 4 cards, and level 3 gives 2 or 3, because the integer upper
    /// bound is excluded. Lower levels return the level itself.
    /// </summary>
    public static int GetRandomUnlockedCards()
    {
        if (MasterDataSaver.level >= 4)
        {
            return Random.Range(3, 5);
        }
        else if (MasterDataSaver.level >= 3)
        {
            return Random.Range(2, 4);
        }
        else
        {
            return MasterDataSaver.level;
        }
    }

    public string GetAUnlockedRoom()
    {
        int totalNumberOfunlockedRooms = ScrollSystem4LevelUnlock.GetRoomValue();
        int someIndex = Random.Range(0, totalNumberOfunlockedRooms);
        string targetLevelNumber = ScrollSystem4LevelUnlock.levels[someIndex].GetComponentInChildren<Text>().text;

        return targetLevelNumber;

    }


    public void SlideUnlockedRooms()
    {
        int totalNumberOfunlockedRooms = ScrollSystem4LevelUnlock.GetRoomValue();
        StartCoroutine(SlideRooms(totalNumberOfunlockedRooms));

    }

    IEnumerator SlideRooms(int roomIndex)
    {
        ScrollSystem4LevelUnlock ss = FindObjectOfType<ScrollSystem4LevelUnlock>();
        // With curRoomIdx at 1 and 4 unlocked rooms, the loop moves forward three screens one
        // second apart, then presses play 1.5 s later.
        for(int i = curRoomIdx; i < roomIndex; ++i )
        {
            yield return new WaitForSeconds(1);
            ss.NextScreen();
            curRoomIdx++;
        }

        yield return new WaitForSeconds(1.5f);
        ScrollSystem4LevelUnlock.PlayBtnFunctionality();
    }
}
