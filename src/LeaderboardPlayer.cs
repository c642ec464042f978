/*
 * Shows one leaderboard row in two layouts, a summary view and a per-round detail view.
 * SetPlayerData fills both layouts from the round scores and card counts, and ToglePlayerScoreView
 * swaps which one is visible.
 */
using UnityEngine.UI;
using UnityEngine;

public class LeaderboardPlayer : MonoBehaviour {


	public GameObject defaultView;

	public GameObject RoundDetailsView;

	[Header("Default Score view")]
	public Text rankText;
	public Text levelText;
	public Text nameText;
	public Text totalScoreText;
	public Image r1compleImage;
	public Image r2compleImage;
	public Image r3compleImage;
	public Text cardPlayedText;

	[Header("Details Score")]
	public Text r1scoreText;
	public Text r2scoreText;
	public Text r3scoreText;
	public Text nCardPlayedinDetailed;

	/// <summary>
	/// Tracks the visible layout. It starts as the summary view and flips on each toggle.
	/// </summary>
	private bool isDefaultView=true;
	
	// Use this for initialization
	void Start () {
		if(isDefaultView)
		{
			defaultView.SetActive(true);
			RoundDetailsView.SetActive(false);
		}
	}
	public void SetPlayerData(int rank,int level,string name,bool isRound_1_played,bool isRound_2_played,bool isRound_3_played,int cardinR1,int cardinR2,
								int cardinR3,int r1score,int r2score,int r3score)
	{
		// Totals are sums over the three rounds, and unplayed rounds pass 0. For example, scores
		// of 3300, 2100 and 0 give 5400.
		int totalScore=r1score+r2score+r3score;
		int cardPlayed=cardinR1+cardinR2+cardinR3;

		// Every text and image reference is optional; an unassigned one is skipped instead of
		// written.
		if(rankText)
			rankText.text=rank.ToString();
		if(levelText)
			levelText.text=level.ToString();
		if(nameText)
			nameText.text=name;
		if(totalScoreText)
			totalScoreText.text=totalScore.ToString();

		// Round markers are only switched on here, never off, so a row that gets new data keeps
		// any markers it already shows.
		if(isRound_1_played && r1compleImage)
			r1compleImage.gameObject.SetActive(true);
		if(isRound_2_played && r2compleImage)
			r2compleImage.gameObject.SetActive(true);
		if(isRound_3_played && r3compleImage)
			r3compleImage.gameObject.SetActive(true);

		if(cardPlayedText)
			cardPlayedText.text=cardPlayed.ToString();


		if(r1scoreText)
			r1scoreText.text=r1score.ToString();
		if(r2scoreText)
			r2scoreText.text=r2score.ToString();
		if(r3scoreText)
			r3scoreText.text=r3score.ToString();

		if(nCardPlayedinDetailed)
			nCardPlayedinDetailed.text=cardPlayed.ToString();
	}
	

	public void ToglePlayerScoreView()
	{
		isDefaultView=!isDefaultView;
		SetView(isDefaultView);
	}


	void SetView(bool isDefault)
	{
		if(isDefault)
		{
			defaultView.SetActive(true);
			RoundDetailsView.SetActive(false);
		}else
		{
			defaultView.SetActive(false);
			RoundDetailsView.SetActive(true);
		}
	}
	
}
