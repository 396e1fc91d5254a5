using UnityEngine;

/// <summary>
/// Plays one-shot sounds requested by other scripts through static flags; each flag is cleared once
/// its clip plays.
/// </summary>
public class SecondSoundControl : MonoBehaviour
{  
	AudioSource audSource;


	public AudioClip endHighScoreSnd;//set the audio clip
	public static bool endHighScoreBoxActivate;//sets whether or not noise is played
	public AudioClip purchaseGemSnd;
	public static bool purchaseGemActivate;
	public AudioClip rewardVideoPop;
	public static bool rewardVideoActivate;
	public AudioClip btnClick;
	public static bool buttonClickActivate;
	// Use this for initialization
	void Start ()
	{
		audSource = GetComponent<AudioSource> ();//gets audio component
	}

	// Update is called once per frame
	void Update ()
	{
		// All flags share one AudioSource, so if several are set in the same frame, only the last
		// clip assigned keeps playing.
		if(endHighScoreBoxActivate == true)
		{
			audSource.clip = endHighScoreSnd;//sets audio clip
			endHighScoreSound();//method that plays the audio clip
		}//end if
		if(purchaseGemActivate == true)
		{
			audSource.clip = purchaseGemSnd;
			purchaseSound();
		}//end if
		if(rewardVideoActivate == true)
		{
			audSource.clip = rewardVideoPop;
			rewardVidSound();
		}//end if
		if(buttonClickActivate == true)
		{
			audSource.clip = btnClick;
			buttonClickSound();
		}
	}

	void purchaseSound()
	{
		audSource.Play();
		purchaseGemActivate = false;
	}

	void endHighScoreSound()
	{
		audSource.Play ();
		endHighScoreBoxActivate = false;
	}

	void rewardVidSound()
	{
		audSource.Play ();
		rewardVideoActivate = false;
	}

	void buttonClickSound()
	{
		audSource.Play ();
		buttonClickActivate = false;
	}
}
