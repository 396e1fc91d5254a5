/*
 * Displays the stored best score on a Text, switching to a live NEW TOP readout with an animation
 * state once the current run passes it. When the player dies, it saves the new best.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScore : MonoBehaviour
{
    public float highScore;
    Text text;
    private string highScoreKey = "HighScore";
    Animator anim;
    bool saveHighScore;


    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();

        text = GetComponent<Text>();

        highScore = PlayerPrefs.GetFloat(highScoreKey, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Compared against the value loaded at Start, so the NEW TOP state holds for the rest of
        // the run.
        if (Score.score > highScore)
        {

            anim.SetInteger("Animstate", 1);
            text.text = " NEW TOP: " + Score.score;

        }

        else
        {
            text.text = "TOP\n" + highScore;
        }
       

        if (MasterController.playerDied && !saveHighScore)
        {
            if (Score.score > highScore)
            {
                PlayerPrefs.SetFloat(highScoreKey, Score.score);
            }
            // Set whether or not a record was saved, so the save check runs only once per death.
            saveHighScore = true;
        }

    }
}
