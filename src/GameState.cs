/*
 * Holds static state that survives scene loads: the current room, whether it is a special room,
 * the last scene, the background sprites, and the fixed lists of classic and special room names.
 * CardSelection reads currentCity and isSpecialRoomPlaying, and GetBG finds a background by
 * matching a sprite's name against a room name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameState : MonoBehaviour {

    
    public static bool isSpecialRoomPlaying = false;

    public static string currentCity = "Washington DC";
    public static int currentCityIndex = 0;
    public static string lastScene = "SplashScreen";

    /// <summary>
    /// Searched by GetBG; a sprite is found only when its name equals the room name exactly.
    /// </summary>
    public static List<Sprite> BGs = new List<Sprite>();

    /// <summary>
    /// Fifteen classic room names; the default currentCity is the first entry.
    /// </summary>
    public static List<string> classicRooms = new List<string>()
                                            {
                                                "Washington DC",
                                                "New York",
                                                "Bangkok",

                                                "London",
                                                "Paris",
                                                "Rome",

                                                "Tokyo",
                                                "Miami",
                                                "Venice",

                                                "Rio",
                                                "Moscow",
                                                "Sydney",

                                                "San Francisco",
                                                "Spain",
                                                "Los Angeles"
                                            };
    /// <summary>
    /// Nine special room names.
    /// </summary>
    public static List<string> specialRooms = new List<string>()
                                            {
                                                "Halloween",
                                                "Mystery",
                                                "Haunted",
                                                "Underwater",
                                                "Wild West",
                                                "Treasure",
                                                "Christmas",
                                                "Beach",
                                                "Forest"
                                            };
    // Use this for initialization
    void Start () {
	    
	}
    
    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    
    public static Sprite GetBG(string cityName)
    {
        for (int i = 0; i < BGs.Count; i++)
        {
            
            // string.Compare is case-sensitive here, so a sprite named "new york" would not match
            // "New York".
            if(string.Compare(BGs[i].name, cityName) == 0)
            {
                // If two sprites share a name, the first match wins.
                return BGs[i];
            }
        }

        // With no match, a new Sprite object is returned rather than null.
        return new Sprite();
    }

    /// <summary>
    /// Same search, keyed on currentCity instead of a parameter.
    /// </summary>
    public static Sprite GetBG()
    {
        for (int i = 0; i < BGs.Count; i++)
        {

            if (string.Compare(BGs[i].name, currentCity) == 0)
            {
                return BGs[i];
            }
        }

        return new Sprite();
    }
}
