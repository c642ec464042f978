/*
 * Switches the level selection screen between normal and tournament mode. The tournament button
 * and its back button set the static isTournament flag and swap which controls are visible; the
 * card selection screen later reads that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TournamentSelection : MonoBehaviour {
	public static bool isTournament;
	public Button tournamentBtn;
	public Button tournamentBackBtn;

	public GameObject tournamentPanel;
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject collectionBtn;

	public GameObject leaderboard;

	// Use this for initialization
	void Start () {

		// Each scene load resets the screen to normal mode, so tournament mode has to be chosen
		// again. The listeners for both buttons are attached in code here.
		isTournament=false;

		tournamentBackBtn.gameObject.SetActive(false);

		tournamentPanel.SetActive(false);
		leaderboard.SetActive(false);

		tournamentBtn.onClick.AddListener(OnClickTournamentBtn);

		tournamentBackBtn.onClick.AddListener(OnClickTournamentBackBtn);
	}
	
	public void ShowLeaderboard()
	{
		leaderboard.SetActive(true);

	}

	public void OnClickTournamentBtn()
	{
		isTournament=true;
		tournamentBtn.gameObject.SetActive(false);
		tournamentBackBtn.gameObject.SetActive(true);
		tournamentPanel.SetActive(true);
		leftArrow.SetActive(false);
		rightArrow.SetActive(false);
		collectionBtn.SetActive(false);
	}

	public void OnClickTournamentBackBtn()
	{
		isTournament=false;
		tournamentBtn.gameObject.SetActive(true);
		tournamentBackBtn.gameObject.SetActive(false);
		tournamentPanel.SetActive(false);
		leftArrow.SetActive(true);
		rightArrow.SetActive(true);
		collectionBtn.SetActive(true);
	}
}
