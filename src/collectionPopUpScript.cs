using UnityEngine;
using System.Collections.Generic;

public class collectionPopUpScript : MonoBehaviour
{
    /// <summary>
    /// Filled elsewhere, like GameState.BGs: names must equal room names.
    /// </summary>
    public static List<Sprite> floaterSprites = new List<Sprite>();

    /// <summary>
    /// Null when the room has no floater, so the screen keeps its own.
    /// </summary>
    public static Sprite GetFloaterSprite(string city)
    {
        for (int i = 0; i < floaterSprites.Count; i++)
        {
            if (string.Compare(floaterSprites[i].name, city) == 0)
            {
                return floaterSprites[i];
            }
        }
        return null;
    }
}
