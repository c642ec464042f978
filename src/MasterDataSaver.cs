using UnityEngine;

/// <summary>
/// The player's balances and level, stored in PlayerPrefs under their own names.
/// </summary>
public class MasterDataSaver
{
    public static int nGems = 0;
    public static int nBingoTickets = 0;

    /// <summary>
    /// A new player starts at level 1, which unlocks the first card button.
    /// </summary>
    public static int level = 1;

    public static void saveDataToPlayerPref()
    {
        PlayerPrefs.SetInt("nGems", nGems);
        PlayerPrefs.SetInt("nBingoTickets", nBingoTickets);
        PlayerPrefs.SetInt("level", level);
        PlayerPrefs.Save();
    }
}
