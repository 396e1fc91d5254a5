/*
 * Signs the user into Google Play Games once per app run and records the result in the SignedIn
 * preference. After the player dies, it reports the higher of the current score and the stored
 * high score to the leaderboard a single time.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class GooglePlayMasterController : MonoBehaviour {

	bool reportToLeaderboard;

	/// <summary>
	/// Static, so it survives scene reloads and the sign-in request is not repeated when this
	/// component is created again.
	/// </summary>
	public static bool askSignInOnce;
    int highScoreShare;

    public string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";

	// Use this for initialization
	void Start () 
	{
		if (askSignInOnce == false)
		{
			PlayGamesPlatform.Activate ();

			Social.localUser.Authenticate ((bool success) =>
				{
					if (success == true)
					{
						PlayerPrefs.SetFloat ("SignedIn", 1);
						Debug.Log ("You Signed in!");
					} else 
					{
						PlayerPrefs.SetFloat ("SignedIn", 0);
					}
				});

			askSignInOnce = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Score.score > HighScoreCorner.highScoreStatic) 
		{
			// Example: a score of 42 against a stored high score of 30 reports 42, and a score of
			// 12 reports 30.
			highScoreShare = (int)Score.score;
		} 
		else 
		{
			highScoreShare = (int)HighScoreCorner.highScoreStatic;
		}

		if (MasterController.playerDied == true) 
		{
			if (reportToLeaderboard == false) 
			{
				Social.ReportScore(highScoreShare, leaderboard, (bool success) => {});

				reportToLeaderboard = true;
			}
		}
	}
}
