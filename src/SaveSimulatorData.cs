using UnityEngine;
using System;
using System.IO;

/// <summary>
/// Keeps the simulator's scores, a line per level-up, in a text file.
/// </summary>
public class SaveSimulatorData
{
    public static void AddScoresToFile()
    {
        string line = "level " + MasterDataSaver.level + ", gems " + MasterDataSaver.nGems + ", tickets " + MasterDataSaver.nBingoTickets
            + ", room " + GameState.currentCity + ", card cost " + SummaryManager.cardCost;
        File.AppendAllText(Path.Combine(Application.persistentDataPath, "simulatorScores.txt"), line + Environment.NewLine);
    }
}
