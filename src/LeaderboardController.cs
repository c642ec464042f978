/*
 * Fills a leaderboard with random sample rows. On Start it creates itemCount copies of a row
 * prefab under playersParent, makes up a rank, level, name and per-round results for each copy,
 * and passes them to LeaderboardPlayer.SetPlayerData.
 */
using UnityEngine;

public class LeaderboardController : MonoBehaviour {
    public GameObject leaderboardPlayerPrefab;
    public GameObject playersParent;
	private static bool isMadeLeaderboardData=false;
	public int itemCount=10;

	// Use this for initialization
	void Start () {
		CreateLeaderboardPlayers();
		isMadeLeaderboardData=true;
	}

	void CreateLeaderboardPlayers()
	{
		for(int i=1;i<=itemCount;i++)
		{
			GameObject playerObj=Instantiate(leaderboardPlayerPrefab);
			playerObj.name=""+i;
			playerObj.transform.SetParent(playersParent.gameObject.transform);
			
			int rank=i;
			int level=Random.Range(10,44);
			string name="player"+ i;
			bool rou1=false;
			bool rou2=false;
			bool rou3=false;
			int card1=0;
			int card2=0;
			int card3=0;
			int r1score=0;
			int r2score=0;
			int r3score=0;
			
			// Rounds chain: round 2 is rolled only if round 1 was played, and round 3 only if
			// round 2 was, each at one chance in two. A row therefore shows 0 to 3 consecutive
			// played rounds.
			if(Random.Range(0,2)==1)
			{
				rou1=true;
				card1=Random.Range(1,5);
				// The integer Random.Range excludes its upper bound, so a round has 1 to 4 cards
				// and a multiplier of 1000 to 1249. For example, 3 cards times 1100 gives 3300.
				r1score=card1*Random.Range(1000,1250);
			}
			if(rou1)
			if(Random.Range(0,2)==1)
			{
				rou2=true;
				card2=Random.Range(1,5);
				r2score=card2*Random.Range(1000,1250);
			}
			if(rou2)
			if(Random.Range(0,2)==1)
			{
				rou3=true;
				card3=Random.Range(1,5);
				r3score=card3*Random.Range(1000,1250);
			}

			playerObj.GetComponentInChildren<LeaderboardPlayer>().SetPlayerData(rank,level,name,rou1,rou2,rou3,card1,card2,card3,r1score,r2score,r3score);
		}
	}

	public void PreviousLeaderboard()
	{

	}

	public void CurrentLeaderboard()
	{

	}

	public void CloseLeaderboard()
	{
		this.gameObject.SetActive(false);
	}
}
