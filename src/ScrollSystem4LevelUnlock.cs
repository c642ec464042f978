using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;

/// <summary>
/// The level selection screen's room scroller: one screen per room of the current mode.
/// </summary>
public class ScrollSystem4LevelUnlock : MonoBehaviour
{
    /// <summary>
    /// Made from this, with its child Text set to the room's name.
    /// </summary>
    public GameObject levelScreenPrefab;

    public static GameObject[] levels;

    /// <summary>
    /// Starts at GameState.currentCityIndex, so a reload resumes at the room played last.
    /// </summary>
    static int shownIndex;

    void Awake()
    {
        List<string> rooms = GameState.isSpecialRoomPlaying ? GameState.specialRooms : GameState.classicRooms;
        levels = new GameObject[rooms.Count];
        for (int i = 0; i < rooms.Count; i++)
        {
            levels[i] = Instantiate(levelScreenPrefab);
            levels[i].transform.SetParent(transform);
            levels[i].GetComponentInChildren<Text>().text = rooms[i];
        }
        shownIndex = GameState.currentCityIndex;
        ShowScreen();
    }

    void ShowScreen()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].SetActive(i == shownIndex);
        }
    }

    /// <summary>
    /// The newest unlocked room: level 1 unlocks room 0, and each level one more, up to the last.
    /// </summary>
    public static int GetRoomValue()
    {
        return Math.Min(MasterDataSaver.level - 1, levels.Length - 1);
    }

    public void NextScreen()
    {
        if (shownIndex < levels.Length - 1)
        {
            shownIndex++;
            ShowScreen();
        }
    }

    /// <summary>
    /// Plays the shown room if it is unlocked.
    /// </summary>
    public static void PlayBtnFunctionality()
    {
        if (shownIndex > GetRoomValue())
            return;
        GameState.currentCityIndex = shownIndex;
        GameState.currentCity = levels[shownIndex].GetComponentInChildren<Text>().text;
        CardSelection.SetRoomAndCost(shownIndex);
        SceneManager.LoadScene("cardSelection");
    }
}
