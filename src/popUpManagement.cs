using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class popUpManagement : MonoBehaviour {

	public GameObject popUpPanel;
	public AudioClip closeSoundClip;
	public AudioClip openPopUpSoundClip;

	/// <summary>
	/// Static, so it is shared by all popups, and the last instance to run Awake sets it.
	/// </summary>
	private static AudioClip popupActiveAudio;


	void Awake()
	{
		popupActiveAudio=openPopUpSoundClip;
	}
	public void hideThePanel()
	{
		// Only a popup without a close clip of its own takes the shared open clip.
		if(openPopUpSoundClip!=null && closeSoundClip==null && popupActiveAudio!=null)
		{
			closeSoundClip=popupActiveAudio;
		}
		if(gameAudioMangement.playSoundEffects && closeSoundClip!=null)
		{
			AudioSource.PlayClipAtPoint(closeSoundClip,Camera.main.transform.position);
		}
		if(popUpPanel.GetComponent<Animator>()!=null)
		{
			popUpPanel.GetComponent<Animator>().SetTrigger("off");
		}
		// The 0.5 s wait lets the "off" animation play before the panel is deactivated.
		StartCoroutine(Wait());
	}


	IEnumerator Wait () 
	{
		yield return new WaitForSeconds(0.5f);

		popUpPanel.SetActive(false);
	}
	public void showThePanel()
	{
		if(openPopUpSoundClip!=null && popupActiveAudio!=null)
		{
			// A popup with an open clip of its own plays the shared open clip.
			openPopUpSoundClip=popupActiveAudio;
		}
		if(gameAudioMangement.playSoundEffects && openPopUpSoundClip!=null)
		{
			AudioSource.PlayClipAtPoint(openPopUpSoundClip,Camera.main.transform.position);
		}
		popUpPanel.SetActive(true);
	}
}
