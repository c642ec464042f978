/*
 * Controls the tournament overlay on the card selection screen. Start shows or hides the overlay
 * according to the static TournamentSelection.isTournament flag. The public button handlers open
 * or close the grand prize, prize details, rules and leaderboard panels, or leave for the level
 * selection scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentCardSelection : MonoBehaviour {
	public GameObject OriginalCardSelectionCanvus;
	public GameObject tournamentCanvus;
	public GameObject grandPrize;
	public GameObject prizeDetails;
	public GameObject rulesDetails;
	public GameObject leaderboard;
	/// <summary>
	/// This flag is static, so its value lasts across scene loads. The grand prize panel opens by
	/// itself only the first time a tournament reaches this screen while the game runs.
	/// </summary>
	private static bool isOpenedBefore=false;

	// Use this for initialization
	void Start () {
		if(TournamentSelection.isTournament)
		{
			if(tournamentCanvus)
				tournamentCanvus.SetActive(true);
			if(!isOpenedBefore)
			{
				grandPrize.SetActive(true);
				isOpenedBefore=true;
			}
		}else
		{
			if(tournamentCanvus)
				tournamentCanvus.SetActive(false);
		}
	}

	public void CloseG()
	{
		this.gameObject.SetActive(false);
	}
	
	public void PlayTournamentBtn()
	{
		if(tournamentCanvus)
			tournamentCanvus.SetActive(false);
	}

	public void ShowPrizeDetails()
	{
		prizeDetails.SetActive(true);
	}
	
	public void ShowRules()
	{
		rulesDetails.SetActive(true);
	}

	public void ShowLeaderboard()
	{
		leaderboard.SetActive(true);
	}

	public void CloseTournament()
	{
		tournamentCanvus.SetActive(false);
		Application.LoadLevel("levelSelectionScene");
	}

	public void CloseGrandPrize()
	{
		grandPrize.SetActive(false);
	}
	
	public void ClosePrizeDetails()
	{
		prizeDetails.SetActive(false);
	}
	
	public void CloseRulesDetailes()
	{
		rulesDetails.SetActive(false);
	}

	public void CloseLeaderboard()
	{
		leaderboard.SetActive(false);
	}
}
