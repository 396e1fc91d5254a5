using UnityEngine;

/// <summary>
/// Plays sounds requested through static flags; each flag is cleared after one play.
/// </summary>
public class SoundController : MonoBehaviour
{
	AudioSource audSource;

	public AudioClip colorChangeClip;
	public static bool colorChangeActivate;//controls when the background color change sound is played
	public static bool playerDieActivate;
	public AudioClip playerDieSound;
	public AudioClip highPopClip;
	public static bool highPopActivate;
	public AudioClip characterBuy;
	public static bool characterBuyActivate;
	public AudioClip treasureSound;
	public static bool treasureSoundActivate;
	public AudioClip exitSound;
	public static bool exitSoundActivate;
	public AudioClip pitchDownSound;
	public static bool pitchDownSndActivate;

	// Use this for initialization
	void Start ()
	{
		audSource = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// One AudioSource serves every flag, so the last clip set in a frame is the one heard.
		if(colorChangeActivate == true)
		{
			audSource.clip = colorChangeClip;//sets the audio clip
			colorChangeSnd ();//method that plays the sound
		}//end if
		if(playerDieActivate == true)
		{
			audSource.clip = playerDieSound;
			playerDieSnd();
		}//end if
		if(highPopActivate == true)
		{
			audSource.clip = highPopClip;
			highPopSnd();
		}//end if
		if(characterBuyActivate == true)
		{
			audSource.clip = characterBuy;
			characterBuySnd();
		}//end if
		if(treasureSoundActivate == true)
		{
			audSource.clip = treasureSound;
			treasureClickSnd();
		}//end if
		if(exitSoundActivate == true)
		{
			audSource.clip = exitSound;
			exitSnd();
		}
		if(pitchDownSndActivate == true)
		{
			audSource.clip = pitchDownSound;
			callPitchDownSndActivate();
		}
	}

	void colorChangeSnd()
	{
		audSource.Play ();
		colorChangeActivate = false;

	}//end void Snd

	void treasureClickSnd()
	{
		// The pitch stays at 0.8 for every later clip on this source, since nothing in this class
		// resets it.
		audSource.pitch = 0.8f;
		audSource.Play ();
		treasureSoundActivate = false;
	}//end void Snd

	void exitSnd()
	{
		audSource.Play ();
		exitSoundActivate = false;
	}//end void Snd

	void characterBuySnd()
	{
		audSource.Play ();
		characterBuyActivate = false;
	}//end void Snd

	void highPopSnd()
	{
		audSource.Play ();
		// Each pop lowers pitch by 0.05 while it is at least 0.01; for example, from 1.0 twenty
		// pops bring it to about 0, and it stops there.
		if(audSource.pitch >= 0.01f)
		{
			audSource.pitch -= 0.05f;
		}
		highPopActivate = false;
	}//end void Snd

	void playerDieSnd()
	{
		audSource.Play ();
		playerDieActivate = false;
	}//end void

	void callPitchDownSndActivate()
	{
		audSource.Play ();
		pitchDownSndActivate = false;
	}
}
