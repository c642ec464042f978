/*
 * Counts down 5 seconds before play while pulsing a text's scale, then loads the 4-card play
 * scene. Start records the start time and begins the scale animation. FixedUpdate runs the
 * grow-and-shrink cycle, and Update works out the remaining whole seconds, shows them and switches
 * scene at zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class countDownTimer4bingo : MonoBehaviour {
	
	private int seconds;
	
	private float startTime;

	public AudioClip clip;

	int startingNumber=5;
	
	private int playTime;
	public Text countDownTxt;
	
	public static bool iswaiting=false;

	float timeStartedSizeLerping;
	public float timeTakenDuringSizeLerp=8f;
	public GameObject textToScale;

	Vector3 startSize;
	Vector3 endSize;
	float sizeLerpAmount=0.2f;
	int multiplier=1;

	bool isSizeLerping=false;
	AudioClip[] numberSound;

	int lastSoundPronouncedForNumber=-1; 

	bool disableLerping=false;
	bool shouldPlaySound=false;
	void Start()
	{
		numberSound=BallMovementManager.numberSound;
		countDownTxt.text=string.Empty;
		startTime = Time.time;
		iswaiting=false;

		StartSizeLerping();
	}

	void StartSizeLerping()
	{
		isSizeLerping=true;
		
		timeStartedSizeLerping = Time.time;
		startSize = textToScale.transform.localScale;
		// The text grows by 0.2 in x and y, then shrinks back once multiplier flips. For example,
		// a scale of 1 reaches 1.2 over 8 s and returns to 1.0 over the next 8 s. The z scale
		// stays as it is.
		endSize=new Vector3(textToScale.transform.localScale.x+(sizeLerpAmount*multiplier),textToScale.transform.localScale.y+(sizeLerpAmount*multiplier),textToScale.transform.localScale.z);
		
	}

	void FixedUpdate()
	{
		if(disableLerping)
			return;
		if(!isSizeLerping)
			return;

		float timeSinceStarted = Time.time - timeStartedSizeLerping;
		// This is the fraction of the current 8-second half-cycle that has passed. At 1 or more
		// the direction flips, and a new half-cycle starts from the current scale.
		float percentageComplete = timeSinceStarted / timeTakenDuringSizeLerp;
		
		textToScale.transform.localScale = Vector3.Lerp(startSize, endSize, percentageComplete);
		
		if(percentageComplete>=1)
		{
			if(multiplier==1)
				multiplier=-1;
			else
				multiplier=1;
			StartSizeLerping();
		}
	}
	
	void playNumberSound(string number)
	{
		for (int i=0; i<numberSound.Length; i++)
		{
			string s = numberSound[i].name;
			if(s == number)
			{
				break;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		playTime=(int)(Time.time-startTime);
		seconds=(int)(playTime%60f);
		// Resets BallMovementManager.onIndex to 0 on every frame of the countdown.
		BallMovementManager.onIndex = 0;
		// Elapsed seconds are truncated. At 2.7 s, seconds is 2, so 3 remain and the text shows
		// 00:03.
		int timeCountDown =startingNumber-seconds;
		if(lastSoundPronouncedForNumber != timeCountDown)
		{
			lastSoundPronouncedForNumber=timeCountDown;
		}
		
		if( timeCountDown > 0)
		{
			countDownTxt.text="00:0"+timeCountDown.ToString();
		}
		else
		{
			countDownTxt.text="00:00";
			disableLerping=true;
			Application.LoadLevel("playScene_4card");
		}
	}
	
}
