/// <summary>
/// The summary of the game being played.
/// </summary>
public class SummaryManager
{
    /// <summary>
    /// Set by CardSelection.SetRoomAndCost before the game starts, so ResetSummary leaves it alone.
    /// </summary>
    public static int cardCost;
    public static int collectionItems;
    public static bool isLevelup;

    static int nCardPlaying;

    /// <summary>
    /// Clears the results of the last game.
    /// </summary>
    public static void ResetSummary()
    {
        nCardPlaying = 0;
        collectionItems = 0;
        isLevelup = false;
    }

    public static void SetNCardPlaying(int nCard)
    {
        nCardPlaying = nCard;
    }
}
