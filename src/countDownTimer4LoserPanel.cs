/*
 * Shows a short countdown and hides its own object when the count ends. StartCountDown sets the
 * reference time that Update counts from, so it has to run first.
 */
using UnityEngine;
using UnityEngine.UI;
public class countDownTimer4LoserPanel : MonoBehaviour {

	private int seconds;

	private float startTime;
	public int startingNumber=5;

	private int playTime;
	public Text countDownTxt;

	public void StartCountDown()
	{
		countDownTxt.text=string.Empty;
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		playTime=(int)(Time.time-startTime);
		seconds=(int)(playTime%60f);
		int timeCountDown =startingNumber-seconds;
		if( timeCountDown > 0)
		{
			countDownTxt.text="00:0"+timeCountDown.ToString();
		}
		else
		{

			this.gameObject.SetActive(false);
		}
	}
	
}
