/*
 * Holds three global audio switches, for voice, sound effects and music, as static flags that
 * other components read. Each toggle method flips one flag and swaps its button's sprite, and
 * Start sets all three sprites from the current flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameAudioMangement : MonoBehaviour {

	public Sprite voiceMute;
	public Sprite voiceUnmute;
	public Sprite soundMute;
	public Sprite soundUnmute;
	public Sprite musicMute;
	public Sprite musicUnmute;

	public Button VoiceBtn;
	public Button soundEffectBtn;
	public Button musicBtn;

	/// <summary>
	/// The flags are static and start true, so the choices last across scene loads and each new
	/// settings screen shows them through Start.
	/// </summary>
	public static bool playVoice=true;
	public static bool playSoundEffects=true;
	public static bool playMusic=true;

	public void toggelPlayVoice()
	{
		playVoice = !playVoice;
		if(playVoice)
		{
			VoiceBtn.image.sprite = voiceUnmute;
		}else
		{
			VoiceBtn.image.sprite = voiceMute;
		}
	}

	public void toggelPlaySoundEffects()
	{
		playSoundEffects = !playSoundEffects;
		if(playSoundEffects)
		{
			soundEffectBtn.image.sprite = soundUnmute;
		}else
		{
			soundEffectBtn.image.sprite = soundMute;
		}
	}
	public void toggelPlayMusic()
	{
		playMusic = !playMusic;
		if(playMusic)
		{
			musicBtn.image.sprite = musicUnmute;
		}else
		{
			musicBtn.image.sprite = musicMute;
		}
	}

	/// <summary>
	/// Pauses and silences all audio at once, or restores it at full volume, depending on the
	/// listener's current pause state.
	/// </summary>
	private void toggelMuteForAllSound()
	{
		if(!AudioListener.pause)
		{
			AudioListener.pause = true;
			AudioListener.volume= 0f;
		}else
		{
			AudioListener.pause = false;
			AudioListener.volume= 1.0f;
		}
	}
	// Use this for initialization
	void Start () {
		//Toggel buttons and show sprite missing states

		if(playVoice)
		{
			VoiceBtn.image.sprite = voiceUnmute;
		}else
		{
			VoiceBtn.image.sprite = voiceMute;
		}

		if(playSoundEffects)
		{
			soundEffectBtn.image.sprite = soundUnmute;
		}else
		{
			soundEffectBtn.image.sprite = soundMute;
		}

		if(playMusic)
		{
			musicBtn.image.sprite = musicUnmute;
		}else
		{
			musicBtn.image.sprite = musicMute;
		}
	}

}
