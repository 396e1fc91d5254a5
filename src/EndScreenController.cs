/*
 * Runs the game-over screen. Score and gem achievements are reported once per death. Up to four
 * optional lines (rate us, watch ad, free gift, time remaining) are arranged into preset slots. A
 * free-gift timer counts whole seconds from DateTime ticks and is kept in PlayerPrefs.
 * freeGiftActivate stores the next due time, and collectGift pays out and advances the RateUs
 * steps that lengthen later waits. Static counters persist across scene reloads, so the ad and
 * time-remaining lines appear only on some visits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndScreenController : MonoBehaviour {

	//delayed time countdown
	public GameObject freeGift_Line;
	public GameObject freeGiftAnimation;
	private bool activatePrizeTimer;
	private long ticks;

	/// <summary>
	/// This is the second count (ticks divided by ticks per second) at or after which the gift is
	/// due; it is saved as a string under FuturePrizeTicks.
	/// </summary>
	private long futurePrizeTicks;
	private string newFuturePrizeString;
	private long ticksConverted;

	//high score box
	public GameObject highScoreBox;
	private bool activateHighScoreBox;

	//rate us
	public GameObject rateUsLine;
	private bool activateRewardedVideo;
	/// <summary>
	/// This is static, so it counts end screens across reloads. Update raises it once per instance
	/// and sets it back to 0 when the watch-ad line is shown.
	/// </summary>
	private static int videoAdCounter;

	//watch video
	public GameObject watchAdLine;

	public static long timeRemaining;
	long subtractionAmount;

	bool activateEndExplosionOnce;
	public GameObject highScoreBoxExplosionOne;

	bool rateLinePos = false;
	bool watchAdPos = false;
	bool freeGiftPos = false;
	bool remainTimePos = false;

	public GameObject firstPos;
	public GameObject secondPos;
	public GameObject thirdPos;
	public GameObject fourthPos;
	public GameObject fifthPos;
	public GameObject sixthPos;

	public static bool adIsShown = false;

	//Google Analytics
	public GoogleAnalyticsV4 googleAnalytics;

	void Start(){
		// This counts end-screen instances across reloads; the time-remaining line is only
		// considered on every fourth one.
		timeRemainCounter++;

		if (PlayerPrefs.GetFloat ("firstActivation") == 0) {
			ticks = System.DateTime.Now.Ticks;
			// Dividing by the ticks per second gives whole seconds; with no saved time the gift is
			// due at once.
			ticksConverted = futurePrizeTicks = ticks / System.TimeSpan.TicksPerSecond;
		} else if (PlayerPrefs.GetFloat ("firstActivation") == 1) {

			// A missing key parses as 0, which puts the due time in the past, so the gift counts
			// as due.
			newFuturePrizeString = PlayerPrefs.GetString ("FuturePrizeTicks", "0");
			futurePrizeTicks = long.Parse (newFuturePrizeString);
		}

		long curTicks = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;

		// freeGiftLineAppear is fixed here, so a gift that becomes due while this screen is open
		// does not set it.
		if (curTicks >= futurePrizeTicks) {
			freeGiftLineAppear = true;
		}
	}

	void Update(){

		// timeRemaining is in whole minutes, so remainTime > 2 needs timeRemaining of at least 2,
		// which means 120 or more seconds left.
		long remainTime = timeRemaining + 1;

		if (timeRemainCounter % 4 == 0) {
			if (freeGiftLineAppear == false && PlayerPrefs.GetFloat ("FirstGiftActivation") != 0 && remainTime > 2) {
				timeRemainingLine.SetActive (true);
				remainTimePos = true;
			}
		}

		// recordScore stops repeat reports. The thresholds are strict, so a score of exactly 10
		// earns none of them.
		if (MasterController.playerDied == true && recordScore == false) {			

			if (Score.score > 10) {
				Social.ReportProgress ("ACHIEVEMENT_SCORE_10_ID", 100, (bool success) => {
				});
			}
			if (Score.score > 25) {
				Social.ReportProgress ("ACHIEVEMENT_SCORE_25_ID", 100, (bool success) => {

				});
			}
			if (Score.score > 50) {
				Social.ReportProgress ("ACHIEVEMENT_SCORE_50_ID", 100, (bool success) => {

				});
			}
			if (Score.score > 100) {
				Social.ReportProgress ("ACHIEVEMENT_SCORE_100_ID", 100, (bool success) => {
				});
			}

			recordScore = true;
		}

		//record achievements
		if (MasterController.playerDied == true && recordGemOnce == false) {

			// gemOneSession is a static float. After the thresholds are checked it is cleared, so
			// the next run counts from 0.
			endGemCount = System.Convert.ToInt64 (gemOneSession);

			if (gemOneSession > 5) {				
				Social.ReportProgress ("ACHIEVEMENT_GEMS_5_ID", 100, (bool success) => {
				});
			}
			if (gemOneSession > 10) {
				Social.ReportProgress ("ACHIEVEMENT_GEMS_10_ID", 100, (bool success) => {
				});
			}
			if (gemOneSession > 25) {				
				Social.ReportProgress ("ACHIEVEMENT_GEMS_25_ID", 100, (bool success) => {
				});
			}
			if (gemOneSession > 50) {				
				Social.ReportProgress ("ACHIEVEMENT_GEMS_50_ID", 100, (bool success) => {
				});
			}
			if (gemOneSession > 100) {				
				Social.ReportProgress ("ACHIEVEMENT_GEMS_100_ID", 100, (bool success) => {
				});
			}

			gemOneSession = 0;
			recordGemOnce = true;
		}

		//4 different first 3 showing
		if (rateLinePos == true && watchAdPos == true && freeGiftPos == true) {
			watchAdLine.transform.position = firstPos.transform.position;
			rateUsLine.transform.position = secondPos.transform.position;
			freeGift_Line.transform.position = thirdPos.transform.position;
		} else if (rateLinePos == true && watchAdPos == true && remainTimePos == true) {
			watchAdLine.transform.position = firstPos.transform.position;
			rateUsLine.transform.position = secondPos.transform.position;
			timeRemainingLine.transform.position = thirdPos.transform.position;
		}
			
		//3 different two showing
		else if (rateLinePos == true && watchAdPos == true) {
			watchAdLine.transform.position = fifthPos.transform.position;
			rateUsLine.transform.position = fourthPos.transform.position;
		} else if (rateLinePos == true && freeGiftPos == true) {

			rateUsLine.transform.position = fifthPos.transform.position;
			freeGift_Line.transform.position = fourthPos.transform.position;
		} else if (rateLinePos == true && remainTimePos == true) {

			rateUsLine.transform.position = fifthPos.transform.position;
			timeRemainingLine.transform.position = fourthPos.transform.position;
		} else if (watchAdPos == true && freeGiftPos == true) {

			watchAdLine.transform.position = fifthPos.transform.position;
			freeGift_Line.transform.position = fourthPos.transform.position;
		} else if (watchAdPos == true && remainTimePos == true) {

			watchAdLine.transform.position = fifthPos.transform.position;
			timeRemainingLine.transform.position = fourthPos.transform.position;
		}
			
		//1 showing
		else if (rateLinePos == true) {
			rateUsLine.transform.position = sixthPos.transform.position;
		}  else if (watchAdPos == true) {
			watchAdLine.transform.position = sixthPos.transform.position;
		} else if (freeGiftPos == true) {
			freeGift_Line.transform.position = sixthPos.transform.position;
		} else if (remainTimePos == true) {
			timeRemainingLine.transform.position = sixthPos.transform.position;
		}
			



		ticksConverted = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
		//first gift activation

		if (PlayerPrefs.GetFloat ("FirstGiftActivation") == 0) {
			freeGift_Line.SetActive (true);
			freeGiftPos = true;
		}

		// Once the due time passes, the flag is reset to 0, so the check above shows the gift line
		// on later frames.
		if (ticksConverted >= futurePrizeTicks && freeGiftLineAppear == true) {
			PlayerPrefs.SetFloat ("FirstGiftActivation", 0);
		}			

		//high score corner
		if (Score.score > HighScoreCorner.highScoreStatic && Score.score >= 25 && activateHighScoreBox == false && MasterController.playerDied == true) {
			BackButton.endScreenHighScorePopUpBox = true;
			highScoreBox.SetActive (true);
			activateHighScoreBox = true;
		}

		if (activateEndExplosionOnce == false && activateHighScoreBox == true) {			
			StartCoroutine (HighScoreExposionOn ());
			activateEndExplosionOnce = true;
		}

		//Timer
		subtractionAmount = futurePrizeTicks - ticksConverted;		
		timeRemaining = subtractionAmount / 60;

		if (activateRewardedVideo == false) {
			videoAdCounter++;
			activateRewardedVideo = true;
		}

		//count to see if rewarded video ad is avaliable
		if (videoAdCounter >= 3 && ChartboostSDK.Chartboost.hasRewardedVideo (ChartboostSDK.CBLocation.MainMenu)) {			
			watchAdLine.SetActive (true);
			videoAdCounter = 0;
			watchAdPos = true;
		}

		// adIsShown hides the rate-us line. Otherwise the line appears when RateUsActivation is 1,
		// a value that playAgain and rateUs set back to 0.
		if (adIsShown == false) {
			if (PlayerPrefs.GetFloat ("RateUsActivation") == 1) {
				rateUsLine.SetActive (true);
				rateLinePos = true;
			}
		} else {
			rateUsLine.SetActive (false);
		}
	}

	IEnumerator HighScoreExposionOn(){
		yield return new WaitForSeconds (1.3f);
		Instantiate (highScoreBoxExplosionOne, Camera.main.transform.position, Quaternion.identity);
		SecondSoundControl.endHighScoreBoxActivate = true;
	}

	/// <summary>
	/// Claims the gift and schedules the next one. The wait grows with the RateUs steps that
	/// collectGift has recorded: 2 minutes, then 30, then 60, then 420 after three claims. Example:
	/// at second 1000 with no step recorded, the next due time is 1120.
	/// </summary>
	public void freeGiftActivate(){
		googleAnalytics.LogScreen ("Clicked Free Gift");
		PlayerPrefs.SetFloat ("FirstGiftActivation", 1);
		SoundController.treasureSoundActivate = true;
		freeGift_Line.SetActive (false);
		freeGiftAnimation.SetActive (true);
		StartCoroutine (GiftExplosion ());

		if (PlayerPrefs.GetFloat ("FirstRateUs") == 0) {			
			futurePrizeTicks = ticksConverted + 120;
		} else if (PlayerPrefs.GetFloat ("SecondRateUs") == 0) {			
			futurePrizeTicks = ticksConverted + (30*60);
		} else if (PlayerPrefs.GetFloat ("ThirdRateUs") == 0) {
			futurePrizeTicks = ticksConverted + (60*60);
		} else {
			futurePrizeTicks = ticksConverted + (420*60);
		}

		newFuturePrizeString = futurePrizeTicks.ToString ();
		PlayerPrefs.SetString ("FuturePrizeTicks", newFuturePrizeString);
	}

	IEnumerator GiftExplosion(){
		yield return new WaitForSeconds (1.8f);
		Instantiate (highScoreBoxExplosionOne, Camera.main.transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Adds FreeGiftText.freeGiftAmount gems and saves the total, then marks the first unset RateUs
	/// step, which lengthens the wait that freeGiftActivate sets next time.
	/// </summary>
	public void collectGift(){
		freeGiftAnimation.SetActive (false);
		GemMasterControl.gemCount = GemMasterControl.gemCount + FreeGiftText.freeGiftAmount;
		PlayerPrefs.SetFloat ("GemNumber", GemMasterControl.gemCount);
		SoundController.highPopActivate = true;

		if (PlayerPrefs.GetFloat ("FirstRateUs") == 0) {
			PlayerPrefs.SetFloat ("FirstRateUs", 1);
		} else if (PlayerPrefs.GetFloat ("SecondRateUs") == 0) {
			PlayerPrefs.SetFloat ("SecondRateUs", 1);
		} else if (PlayerPrefs.GetFloat ("ThirdRateUs") == 0) {
			PlayerPrefs.SetFloat ("ThirdRateUs", 1);
		}
	}

	/// <summary>
	/// Clears RateUsActivation so the line stays hidden on later end screens until it is set again,
	/// and records that the button was used.
	/// </summary>
	public void rateUs(){
		googleAnalytics.LogScreen ("Clicked Rate Us");
		PlayerPrefs.SetFloat ("RateUsActivation", 0);
		PlayerPrefs.SetFloat ("ClickedRateUsBtn", 1);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.soltenix.rainbowhop");
		rateUsLine.SetActive (false);
	}

	public void exitHighScoreBox(){
		BackButton.endScreenHighScorePopUpBox = false;
		highScoreBox.SetActive (false);
		SoundController.pitchDownSndActivate = true;
	}

	public static float gemOneSession;
	long endScore = 0;
	bool recordScore;
	public static int timeRemainCounter = 0;
	//achievements
	long endGemCount;
	bool recordGemOnce;

	public GameObject timeRemainingLine;

	bool freeGiftLineAppear;
}
