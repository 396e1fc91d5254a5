/*
 * Menu button handlers that show and hide UI groups, mostly play a click sound, log analytics
 * events, and reset shared static game flags before reloading the scene. playAgain sets
 * playAgainActivation before SceneManager.LoadScene. Because that static flag outlives the reload,
 * the new scene's Update sees it and goes straight to the pre-game instruction screen; a 0.5 s
 * coroutine then clears it. Settings and the end screen share one panel, and settingsDeActivate
 * uses MasterController.playerDied to choose which group to restore.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonMain : MonoBehaviour {
	AudioSource audSource;

	//Buttons
	public GameObject playBtn;
	public GameObject settingsBtn;
	public GameObject leaderBtn;
	public GameObject storeBtn;
	public GameObject gemDoublerBtn;
	public GameObject shareBtn;
	public GameObject title;
	public GameObject scoreText;
	public GameObject instructionsScreen;
	public GameObject highScoreCorner;

	//BackButton
	public GameObject backBtn;

	public string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
	[Header("Shop")]
	public GameObject storeGroup;
	public GameObject mainMenu;
	public GameObject[] playerObj;

	/// <summary>
	/// This is static so it survives the scene reload in playAgain; while it is true, Update
	/// re-applies the play-again layout on every frame.
	/// </summary>
	public static bool playAgainActivation = false;

	//Settings
	[Header("Settings")]
	public GameObject settingBG;
	public GameObject settingsGroup;
	public GameObject characterGroup;
	public GameObject endScreenGroup;
	public GameObject highScoreObj;

	//Google Analytics
	public GoogleAnalyticsV4 googleAnalytics;

	private void Start() {
		audSource = GetComponent<AudioSource> ();
	}

	private void Update(){

		//play again
		if (playAgainActivation) {
			tutCollisionZone.SetActive (true);

			Player.canPress = false;
			playBtn.SetActive (false);
			settingsBtn.SetActive (false);
			leaderBtn.SetActive (false);
			storeBtn.SetActive (true);
			gemDoublerBtn.SetActive (true);
			shareBtn.SetActive (false);
			title.SetActive (false);
			instructionsScreen.SetActive (true);
			highScoreCorner.SetActive (true);
			scoreText.GetComponent<Text> ().enabled = true;

			StartCoroutine (TurnOffPlayAgain ());
		}

	}
	IEnumerator TurnOffPlayAgain(){
		yield return new WaitForSeconds (0.5f);
		playAgainActivation = false;
	}

	/// <summary>
	/// Restarts the current scene by build index. timeScale and the shared game flags are reset so
	/// the reloaded scene runs and waits for input.
	/// </summary>
	public void replayLvl()
	{		
		SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);

		Time.timeScale = 1;
		Player.canPress = false;
		MasterController.gameStartActivation = false;
		MasterController.playerDied = false;

		audSource.Play();
	}

	public void startGame()
	{
		googleAnalytics.LogEvent ("MainMenu", "StartGame", "StartGame", 1L);
		storeBtn.SetActive (true);
		gemDoublerBtn.SetActive (true);
		mainMenu.SetActive (false);
		instructionsScreen.SetActive (true);
		highScoreCorner.SetActive (true);
		tutCollisionZone.SetActive (true);
		scoreText.GetComponent<Text> ().enabled = true;
		audSource.Play();
	}

	public void playAgain()
	{	
		googleAnalytics.LogScreen ("Play Again Button");
		// A RateUsActivation of 0 keeps the rate-us line hidden on the next end screen until
		// something sets it to 1 again.
		PlayerPrefs.SetFloat ("RateUsActivation", 0);
		MasterController.gameStartActivation = false;
		MasterController.playerDied = false;
		highScoreCorner.SetActive (true);
		Time.timeScale = 1;
		Player.canPress = false;

		storeBtn.SetActive (true);
		gemDoublerBtn.SetActive (true);

		playAgainActivation = true;
		SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);

		audSource.Play();

		MasterController.highPopSndActivate = false;
	}

	public void playVideoAd()
	{
		print ("Video Ad Played");
	}
		
	public void settingsActivate()
	{
		googleAnalytics.LogEvent ("MainMenu", "Settings", "Settings", 1L);
		BackButton.mainMenuSettings = true;
		characterGroup.SetActive (false);
		mainMenu.SetActive (false);
		settingsGroup.SetActive (true);
		audSource.Play();
	}

	//settings deactivate from main menu
	public void settingsDeActivate(){
		// The two checks are exclusive. While the player is alive, settings was opened from the
		// main menu; otherwise it came from the end screen through endScreenSettingsActivate.
		if (!MasterController.playerDied) {
			BackButton.mainMenuSettings = false;
			characterGroup.SetActive (true);
			mainMenu.SetActive (true);
			settingsGroup.SetActive (false);
			audSource.Play ();
		}

		//settings deactivate from end screen
		if (MasterController.playerDied) {
			BackButton.endScreenSettings = false;
			endScreenGroup.SetActive (true);
			highScoreObj.SetActive (true);
			settingsGroup.SetActive (false);
			audSource.Play ();
		}
	}

	public void endScreenSettingsActivate(){
		BackButton.endScreenSettings = true;
		endScreenGroup.SetActive (false);
		highScoreObj.SetActive (false);
		settingsGroup.SetActive (true);
		audSource.Play ();
	}
		

	//Show leaderboard
	public void showLeaderboard () {
		SecondSoundControl.buttonClickActivate = true;
		//loggin in
		if (PlayerPrefs.GetFloat ("SignedIn") == 0) {			
			Social.localUser.Authenticate ((bool success) => {
				if(success)
				{
					PlayerPrefs.SetFloat ("SignedIn", 1);
				}
				else
				{
					PlayerPrefs.SetFloat ("SignedIn", 0);
				}
			});
		}

		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI (leaderboard);
		googleAnalytics.LogEvent ("MainMenu", "Leaderboard", "Leaderboard", 1L);
		googleAnalytics.LogScreen ("Show Leaderboard");
	}

	//Tutorial
	public static bool tutClicked = false;
	public GameObject tutCollisionZone;
	/// <summary>
	/// Sets the static tutClicked for one second and hides the tutorial zone; startGame and the
	/// play-again path show the zone again.
	/// </summary>
	public void Clickedtutorial(){
		tutClicked = true;
		tutCollisionZone.SetActive (false);
		StartCoroutine (SetTutZoneFalse	());
	}

	IEnumerator SetTutZoneFalse(){
		yield return new WaitForSeconds (1);
		tutClicked = false;
	}

	public void showAchievements () {
		SecondSoundControl.buttonClickActivate = true;
		Social.ShowAchievementsUI();
	}
}
