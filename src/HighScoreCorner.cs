using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// highScoreStatic is read once at Start, so during a run it holds the pre-run record that
/// SecondShare compares against.
/// </summary>
public class HighScoreCorner : MonoBehaviour {
    public static float highScoreStatic;
    public HighScore highScoreScript;
    Text text;

	// Use this for initialization
	void Start () {
        text = GetComponent<Text>();
        highScoreStatic = PlayerPrefs.GetFloat("HighScore", 0);//initally 0
    }
	
	// Update is called once per frame
	void Update () {
	    if(Score.score > highScoreStatic)
        {
            text.text = "Top:" + Score.score; //updating this constantly for the live value, but last update will just update it once: in gameover state
                          
        }

        else
        {
            text.text = "Top:" + PlayerPrefs.GetFloat("HighScore", 0);
        }
	}
}
