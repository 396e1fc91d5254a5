/*
 * Shows the persistent gem total on a UI Text with a counting animation, plays the pickup sound,
 * and saves the total. gemCount is loaded from PlayerPrefs on Start, raised directly by Gem on
 * pickup, and written back when this component is disabled. gemIncreaser is the displayed value
 * that chases it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GemMasterControl : MonoBehaviour {
    public Text text;
    private string gemCountKey = "GemNumber";

    public static float gemCount;
    AudioSource audSource;
    public static bool gemSound;
    private float duration = 12f;

    private float gemDisplay;

    private float gemIncreaser;
    private float timer;

    private float savedDisplayScore;
    private float displayedScore;
    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        gemCount = PlayerPrefs.GetFloat(gemCountKey, 0);
        audSource = GetComponent<AudioSource>();

        gemIncreaser = gemCount;
    }
	
	// Update is called once per frame
	void Update()
    {
        if (gemIncreaser < gemCount)
        {
            timer += Time.deltaTime;
            var lerpedNum = timer / duration;
            // The lerp fraction grows by deltaTime/12 each frame, and Ceil forces at least one
            // whole step, so even a small gap closes in whole numbers. The timer resets once the
            // display matches.
            gemIncreaser = Mathf.Ceil(Mathf.Lerp(gemIncreaser, gemCount, lerpedNum));

        }

        else if(gemIncreaser > gemCount)
        {
            timer += Time.deltaTime;
            var lerpedNum = timer / duration;
            // Floor mirrors Ceil when the total drops, so the display steps down in whole numbers.
            gemIncreaser = Mathf.Floor(Mathf.Lerp(gemIncreaser, gemCount, lerpedNum));
        }

        else
        {
            timer = 0;
        }


        text.text = "" + gemIncreaser;
        if (gemSound == true)
        {
            audSource.Play(); //activates the gem catch sound!
            gemSound = false;
        }

        gemDisplay = gemCount;

    }

    void OnDisable()
    {

        PlayerPrefs.SetFloat(gemCountKey, gemCount);
        PlayerPrefs.Save();

    }
}
