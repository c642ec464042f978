/*
 * Keeps looping background music in step with the global music setting. Outside gameplay scenes,
 * the first instance survives scene loads and any later duplicate destroys itself. Update then
 * plays or stops the source as gameAudioMangement.playMusic changes, and stops it once in any
 * scene that is not on its list.
 */
using UnityEngine;
using UnityEngine.UI;

public class backGroundMusic : MonoBehaviour {


	public AudioSource backGroundSoundSource;
	/// <summary>
	/// This field is static, so it records across scene loads that the persistent menu instance
	/// already exists.
	/// </summary>
	private static bool created = false;
	public bool isGamplayScene;

	public bool shouldContinue;
	bool isStopped;

	void Awake()
	{
		if(!isGamplayScene)
		{
			DontDestroyOnLoad(this.gameObject);
			
			if(!created)
			{
				DontDestroyOnLoad(this.gameObject);
				created = true;
			}
			else
			{
				Destroy(this.gameObject);
			}
		}

		backGroundSoundSource.playOnAwake = false;
		backGroundSoundSource.rolloffMode = AudioRolloffMode.Logarithmic;
		backGroundSoundSource.loop = true;
	}
	// Use this for initialization
	void Start () {
		backGroundSoundSource.Play();
		
	}
	
	// Update is called once per frame
	void Update () {

		if(isGamplayScene)
		{
				if(!gameAudioMangement.playMusic && backGroundSoundSource.isPlaying)
				{
					backGroundSoundSource.Stop();
					isStopped=true;
				}else
				if(gameAudioMangement.playMusic && !backGroundSoundSource.isPlaying)
				{
					backGroundSoundSource.Play();
					isStopped=false;
				}
		}else
		if(Application.loadedLevelName == "splashScreen" || Application.loadedLevelName == "logIn" || 
		   Application.loadedLevelName == "Lobby"  || Application.loadedLevelName == "SpecialRooms"
		    || Application.loadedLevelName == "summeryScene" || Application.loadedLevelName == "levelSelectionScene" ) 
		{
			if(!gameAudioMangement.playMusic && backGroundSoundSource.isPlaying)
			{
				backGroundSoundSource.Stop();
				isStopped=true;
			}else
			if(gameAudioMangement.playMusic && !backGroundSoundSource.isPlaying)
			{
				backGroundSoundSource.Play();
				isStopped=false;
			}
		}else
		{
			// isStopped stops this Stop call from repeating on every frame in scenes that are not
			// on the list.
			if(!isStopped)
			{
				backGroundSoundSource.Stop();
				isStopped=true;
			}
		}
	}
}
