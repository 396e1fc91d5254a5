using UnityEngine;
using UnityEngine.UI;

public class HighScoreBoxText : MonoBehaviour {

	Text text;

	// Use this for initialization
	void Start () 
	{
		text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Rewritten every frame so the box always follows the live score.
		text.text = "" + Score.score;

	}
}
