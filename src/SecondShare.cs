/*
 * Shares a screenshot of the death screen through the Android share sheet. On death, Update hides
 * the gem counter, requests the capture once, and restores the counter after 0.15 seconds. Update
 * also keeps highScoreShare at the larger of the current score and the stored best.
 * ShareScreenshotWithText builds the file path and message and calls Share, which sends an
 * ACTION_SEND intent through a chooser.
 */
using UnityEngine;
using System.Collections;

public class SecondShare : MonoBehaviour {

    public GameObject gemCounter;
    bool takePictureOnce; 
    public GameObject highscoreBoxObj;
    float highScoreShare;
    public string ScreenshotName = "screenshot.png";

    public GoogleAnalyticsV4 googleAnalytics;
   

    // Update is called once per frame
    void Update ()
    {
        if(MasterController.playerDied && !takePictureOnce)
        {
            gemCounter.SetActive(false);
            // The counter is hidden in the same frame as the capture request, keeping it out of
            // the image.
            Application.CaptureScreenshot(ScreenshotName);
            StartCoroutine(gemTurnOn());
            takePictureOnce = true;
        }

        // Recomputed every frame so the share text always carries the best score seen so far.
        if(Score.score > HighScoreCorner.highScoreStatic)
        {
            highScoreShare = Score.score;
        }

        else
        {
            highScoreShare = HighScoreCorner.highScoreStatic;
        }
	}

    IEnumerator gemTurnOn()
    {
        yield return new WaitForSeconds(.15f);
        gemCounter.SetActive(true);
    }


    public void ShareScreenshotWithText(string text)
    {
        googleAnalytics.LogScreen("Pressed Endscreen Share");
        SecondSoundControl.buttonClickActivate = true;
        highscoreBoxObj.SetActive(false);
        // The path is built from the same ScreenshotName used for the capture, so the two must
        // stay equal.
        string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
        // The message is always rebuilt from highScoreShare, replacing whatever text is passed in.
        text = "I scored " + highScoreShare + " on #rainbowhop! Can you beat my score? Play for free at: https://play.google.com/store/apps/details?id=com.soltenix.rainbowhop";
        Share(text, screenShotPath, "", "Share Rainbow Hop");
    }



    public void Share(string shareText, string imagePath, string url, string subject = "")
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + imagePath);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);
        // The subject extra repeats the best score; the chooser title comes from the subject
        // parameter.
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Try to Beat My Highscore, " + highScoreShare +"!");

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
        currentActivity.Call("startActivity", jChooser);
    }
}
